//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class GameState : IGameState
{
	public GameState()
	{}
	
	/// <summary>
	/// Plain holder of the current flow, scene and mode states; nothing here checks transitions.
	/// </summary>
	public GamesEvent.GameStates currentState { get; set; }
	public GamesEvent.GameSelectState gameSelectState { get; set; }
	public GamesEvent.GameScenes currentScene { get; set; }
	/// <summary>
	/// Setting currentScene does not update lastScene; callers must record it themselves.
	/// </summary>
	public GamesEvent.GameScenes lastScene { get; set; }
	public GamesEvent.AutoPlayStates autoPlayState { get; set; }
	public GamesEvent.BigwinStates bigwinState { get; set; }
	public GamesEvent.AttendantKeyOutState AttendantKeyOutState { get; set; }
	/// <summary>
	/// The two lock flags are independent fields with no link between them.
	/// </summary>
	public bool machineWantLock { get; set; }
	public bool machineLock { get; set; }
}
