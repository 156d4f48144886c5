/// <summary>
/// Lists the shared flow state, current and last scene, big-win state and lock flags;
/// GetReelRNGCommand reads currentScene.
/// </summary>
public interface IGameState
{
	GamesEvent.GameStates currentState { get; set; }
	GamesEvent.GameSelectState gameSelectState { get; set; }
	GamesEvent.GameScenes currentScene { get; set; }
	GamesEvent.GameScenes lastScene { get; set; }
	GamesEvent.BigwinStates bigwinState { get; set; }
	GamesEvent.AttendantKeyOutState AttendantKeyOutState { get; set; }
	bool machineWantLock { get; set; }
	bool machineLock { get; set; }
}
