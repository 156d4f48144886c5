/*
 * Holds the gamble values kept for recovery: past cards as bytes, the current card colour, the
 * gamble state and time limit, the gamble win, the result, and whether the player chose black.
 * IPlatFormService.saveGambleRecoveryData takes this data.
 */
using System;

public interface IGambleRecovery
{
	byte[] cardHistory { get; set; }
	byte cardColor { get; set; }
	Byte gambleState { get; set; }
	Byte gambleTimeLimit { get; set; }
	UInt32 gambleWin { get; set; }
	bool gambleResult { get; set; }
	bool playerSelectColorIsBlack { get; set; }
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class GambleRecovery : IGambleRecovery
{
	public GambleRecovery()
	{}

	public byte[] cardHistory { get; set; }
	public byte cardColor { get; set; }
	public Byte gambleState { get; set; }
	public Byte gambleTimeLimit { get; set; }
	public UInt32 gambleWin { get; set; }
	public bool gambleResult { get; set; }
	public bool playerSelectColorIsBlack { get; set; }
}
