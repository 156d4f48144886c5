/*
 * Holds the spin results and running totals shared through IMathRNG: the base-game reel numbers
 * and win lines, the free-spin multipliers and times with the chosen index of each, the gamble
 * cards and choice, and the sums of base, free and gamble wins. FreeTimesTypeJMediator reads
 * freeSpinTimes at freeSpinTimeSelect and adds one to alreadyPlayFreeTimes per spin.
 * FreeCompleteBoardMediator shows sumFreeWinAmount.
 */
using System;
using System.Collections.Generic;

public interface IMathRNG
{
	uint[] baseGameRNG { get; set; }
	List<GameWebSocketServer.WinLine> winLineDatas { get; set; }
	List<GameWebSocketServer.WinLine> backupwinLineDatas { get; set; }
	long gameSeqNum { get; set; }
	bool waitRNG { get; set; }
	bool hitAllReelStop { get; set; }
	uint[] freeGameMultipliers { get; set; }
	int freeGameMultiplierSelect { get; set; }
	/// <summary>
	/// Index this array with freeSpinTimeSelect. For example, with times {5, 10, 15} and a select
	/// of 1, addRetriggerTimes counts the maximum up to 10.
	/// </summary>
	int[] freeSpinTimes { get; set; }
	int freeSpinTimeSelect { get; set; }
	int retriggerBase { get; set; }
	Byte alreadyPlayFreeTimes { get; set; }
	uint[] gamblePokerColor { get; set; }
	uint[] gamblePokerNumber { get; set; }
	bool gambleResult { get; set; }
	bool gambleSelectIsBlack { get; set; }
	List<uint> pokerHistory { get; set; }
	double sumWinAmount { get; set; }
	double sumFreeWinAmount { get; set; }
	double sumGambleAmount { get; set; }
	double inGambleSumWinAmount { get; set; }
	uint[] menuBackupGameRNG { get; set; }
	int nowShowIndex { get; set; }
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class MathRNG : IMathRNG
{
	public MathRNG()
	{
		// Only these two lists are created here. The arrays and backupwinLineDatas stay null until
		// something assigns them.
		winLineDatas = new List<GameWebSocketServer.WinLine>();
		pokerHistory = new List<uint>();
	}

	public uint[] baseGameRNG { get; set; }
	public List<GameWebSocketServer.WinLine> winLineDatas { get; set; }
	public List<GameWebSocketServer.WinLine> backupwinLineDatas { get; set; }
	public long gameSeqNum { get; set; }
	public bool waitRNG { get; set; }
	public bool hitAllReelStop { get; set; }
	public uint[] freeGameMultipliers { get; set; }
	public int freeGameMultiplierSelect { get; set; }
	public int[] freeSpinTimes { get; set; }
	public int freeSpinTimeSelect { get; set; }
	public int retriggerBase { get; set; }
	/// <summary>
	/// A Byte, like the spin counts in the free-game history and recovery records.
	/// </summary>
	public Byte alreadyPlayFreeTimes { get; set; }
	public uint[] gamblePokerColor { get; set; }
	public uint[] gamblePokerNumber { get; set; }
	public bool gambleResult { get; set; }
	public bool gambleSelectIsBlack { get; set; }
	public List<uint> pokerHistory { get; set; }
	public double sumWinAmount { get; set; }
	public double sumFreeWinAmount { get; set; }
	public double sumGambleAmount { get; set; }
	public double inGambleSumWinAmount { get; set; }
	public uint[] menuBackupGameRNG { get; set; }
	public int nowShowIndex { get; set; }
}
