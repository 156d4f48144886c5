using strange.extensions.command.impl;

/// <summary>
/// On SPIN, asks the math service for the reels: of the free game in the free-game scene, else of
/// the base game.
/// </summary>
public class GetReelRNGCommand : EventCommand
{
	[Inject]
	public IMathService mathService { get; set; }

	[Inject]
	public IGameState state { get; set; }

	public override void Execute ()
	{
		if (state.currentScene == GamesEvent.GameScenes.FREE_GAME) {
			mathService.getFreeReelRNG ();
		} else {
			mathService.getReelRNG ();
		}
	}
}
