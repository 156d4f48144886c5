using UnityEngine;

public interface IGameObj
{
	AssetBundle baseGameBundle { get; set; }
	AssetBundle freeGameBundle { get; set; }
	AssetBundle freeSelectBundle { get; set; }
	AssetBundle gambleBundle { get; set; }
	AssetBundle screenBundle { get; set; }

	bool helpBtn { get; set; }
	bool playerWin { get; set; }
	bool freeTimes { get; set; }
	bool recoveryFreeTimesMsg { get; set; }
	bool recoveryWin { get; set; }
	bool strips { get; set; }

	bool baseAllObjinitDone { get; set; }
	bool freeAllObjinitDone { get; set; }

	bool initCheck();
	bool baseGameCheck();
	bool freeGameCheck();
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class GameObj : IGameObj
{
	public GameObj()
	{}

	public AssetBundle baseGameBundle { get; set; }
	public AssetBundle freeGameBundle { get; set; }
	public AssetBundle freeSelectBundle { get; set; }
	public AssetBundle gambleBundle { get; set; }
	public AssetBundle screenBundle { get; set; }

	public bool helpBtn { get; set; }
	public bool playerWin { get; set; }
	public bool freeTimes { get; set; }
	public bool recoveryFreeTimesMsg { get; set; }
	public bool recoveryWin { get; set; }
	public bool strips { get; set; }

	/// <summary>
	/// True when helpBtn and playerWin are both set; setting it sets both flags (cleared before the base scene loads).
	/// </summary>
	public bool baseAllObjinitDone
	{
		get { return helpBtn && playerWin; }
		set { helpBtn = value; playerWin = value; }
	}

	/// <summary>
	/// True when freeTimes and playerWin are both set; setting it sets both flags.
	/// </summary>
	public bool freeAllObjinitDone
	{
		get { return freeTimes && playerWin; }
		set { freeTimes = value; playerWin = value; }
	}

	/// <summary>
	/// True once the strips have arrived.
	/// </summary>
	public bool initCheck()
	{
		return strips;
	}

	public bool baseGameCheck()
	{
		return baseAllObjinitDone;
	}

	public bool freeGameCheck()
	{
		return freeAllObjinitDone;
	}
}
