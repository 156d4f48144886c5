/*
 * Holds the slot game's settings and session values. Limits, page counts, version and ID come from
 * hard-coded getters. Bet, line, denomination, credit, audio, gamble and flag values are plain
 * stored properties.
 */
using System;
using UnityEngine;

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class GameData : IGameData
{
	public GameData ()
	{}

	/// <summary>
	/// These getters return constants and their setters are empty, so an assignment is silently
	/// dropped. The virtual ones can change only through a subclass override.
	/// </summary>
	public virtual string gameVersion
	{
		get { return "11"; }
		set {}
	}

	public virtual string gameID
	{
		get { return "3"; }
		set {}
	}

	public float accuracy
	{
		get { return 100f; }
		set {}
	}
	
	/// <summary>
	/// Credit bounds are 1000 to 10,000,000; nothing in this class enforces them on credit.
	/// </summary>
	public UInt64 MAX_SYSTEM_CREDIT
	{
		get { return 10000000; }
		set {}
	}
	
	public UInt64 MIN_SYSTEM_CREDIT
	{
		get { return 1000; }
		set {}
	}

	public virtual UInt32 freegameTimesLimit
	{
		get { return 99;}
		set {}
	}

	/// <summary>
	/// Each list, its index and its selected value are stored separately. Nothing here keeps bet
	/// equal to betList[betIndex], and the same holds for line and denom.
	/// </summary>
	public int[] betList { get; set; }
	public Byte betIndex { get; set; }
	public int bet { get; set; }
	
	public int[] lineList { get; set; }
	public Byte lineIndex { get; set; }
	public int line { get; set; }
	
	public int[] denomList { get; set; }
	public Byte denomIndex { get; set; }
	public double denom { get; set; }
	
	public bool autoPlayOn { get; set; }
	
	public long credit { get; set; }
	public double cash { get; set; }
	
	public bool havePlayGamble  { get; set; }
	public bool haveInGambleAndSaveHistory { get; set; }

	public virtual Byte helpPageCount
	{
		get { return 3; }
		set {}
	}
	public virtual Byte logoPageCount
	{
		get { return 5; }
		set {}
	}
	
	public float voiceLevel  { get; set; }
	public Byte voiceIndex  { get; set; }
	public string language { get; set; }
	
	public Byte gambleMaxTimesLimit { get; set; }
	public Byte gambleTimesLimit { get; set; }
	public UInt64 gambleWinLimit { get; set; }

	public bool freeRecoveryCanWriteHistory { get; set; }

	public string gameMathVersion { get; set; }
	public string iosStartMsg { get; set; }
}
