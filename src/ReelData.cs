/// <summary>
/// Holds three arrays as a context-wide singleton, with no length checks between them; each array
/// is null until some code assigns one.
/// </summary>
public interface IReelData
{
	int[] nowIconIndex { get; set; }
	int[] stopIndex { get; set; }
	bool[] reelLocked { get; set; }
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class ReelData : IReelData
{
	public ReelData()
	{}

	public int[] nowIconIndex { get; set; }
	public int[] stopIndex { get; set; }
	public bool[] reelLocked { get; set; }
}
