/// <summary>
/// Holds the free-game selection kept for recovery, as the times array and an int selectState, and
/// is passed to IPlatFormService.saveSelectRecoveryData.
/// </summary>
public interface IFreeSelectRecovery
{
	int[] times { get; set; }
	int selectState { get; set; }
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class FreeSelectRecovery : IFreeSelectRecovery
{
	public FreeSelectRecovery()
	{}

	public int[] times { get; set; }
	public int selectState { get; set; }
}
