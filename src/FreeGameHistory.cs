/*
 * Holds the free game's played and maximum spin counts for the history record. Both are bytes, so
 * neither can hold more than 255.
 */
using System;

public interface IFreeGameHistory
{
	Byte freeCurrentTimes { get; set; }
	Byte freeMaxTimes { get; set; }
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class FreeGameHistory : IFreeGameHistory
{
	public FreeGameHistory()
	{}

	public Byte freeCurrentTimes { get; set; }
	public Byte freeMaxTimes { get; set; }
}
