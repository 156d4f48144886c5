/*
 * Holds the reel strips for the base and free games as lists of int arrays, along with the symbol
 * id strings and the reel grid's column and row counts.
 */
using System.Collections.Generic;

public interface IMathStrips
{
	List<int[]> baseGameStripList { get; set; }
	List<int[]> freeGameStripList { get; set; }
	string[] strSymbolID { get; set; }
	int reelXCount { get; set; }
	int reelYCount { get; set; }
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class MathStrips : IMathStrips
{
	public MathStrips()
	{
		// Both lists start empty rather than null, so strips can be added at once; strSymbolID
		// starts null.
		baseGameStripList = new List<int[]>();
		freeGameStripList = new List<int[]>();
	}

	public List<int[]> baseGameStripList { get; set; }
	public List<int[]> freeGameStripList { get; set; }
	public string[] strSymbolID { get; set; }
	public int reelXCount { get; set; }
	public int reelYCount { get; set; }
}
