/// <summary>
/// Holds a recovery flag and current state and scene numbers as plain properties, shared as one
/// singleton; a new instance starts false, 0, 0.
/// </summary>
public interface IRecoveryGameState
{
	bool needRecovery { get; set; }
	int currentState { get; set; }
	int currentScene { get; set; }
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class RecoveryGameState : IRecoveryGameState
{
	public RecoveryGameState()
	{}

	public bool needRecovery { get; set; }
	public int currentState { get; set; }
	public int currentScene { get; set; }
}
