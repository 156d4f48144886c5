/*
 * Holds the base-game values kept for recovery: the credit meters, cash, the line, bet and denom
 * choices, the language and the reel numbers. IPlatFormService.saveBaseGameRecoveryData takes this
 * data through the interface.
 */
using System;

public interface IBaseGameRecovery
{
	UInt64 addCredit { get; set; }
	UInt64 washCredit { get; set; }
	UInt64 beforeCredit { get; set; }
	UInt64 credit { get; set; }
	/// <summary>
	/// Bet and denom are kept as Byte indices, but the line is kept as its value.
	/// </summary>
	Byte betIndex { get; set; }
	Byte line { get; set; }
	double cash { get; set; }
	Byte denomIndex { get; set; }
	/// <summary>
	/// Kept as a char array, like IBaseGameHistory.time.
	/// </summary>
	char[] language { get; set; }
	uint[] rng { get; set; }
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class BaseGameRecovery : IBaseGameRecovery
{
	public BaseGameRecovery()
	{}

	public UInt64 addCredit { get; set; }
	public UInt64 washCredit { get; set; }
	public UInt64 beforeCredit { get; set; }
	public UInt64 credit { get; set; }
	public Byte betIndex { get; set; }
	public Byte line { get; set; }
	public double cash { get; set; }
	public Byte denomIndex { get; set; }
	public char[] language { get; set; }
	public uint[] rng { get; set; }
}
