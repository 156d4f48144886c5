/*
 * Holds the free-game values kept for recovery: the win so far, the retrigger base, the reel
 * numbers and the played and maximum spin counts. IPlatFormService.saveFreeGameRecoveryData takes
 * this data.
 */
using System;

public interface IFreeGameRecovery
{
	UInt32 win { get; set; }
	Byte retriggerBase { get; set; }
	uint[] rng { get; set; }
	Byte freeMaxTimes { get; set; }
	Byte freeCurrentTimes { get; set; }
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class FreeGameRecovery : IFreeGameRecovery
{
	public FreeGameRecovery()
	{}

	public UInt32 win { get; set; }
	public Byte retriggerBase { get; set; }
	public uint[] rng { get; set; }
	public Byte freeMaxTimes { get; set; }
	public Byte freeCurrentTimes { get; set; }
}
