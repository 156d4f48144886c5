using strange.extensions.mediation.impl;

/// <summary>
/// Base of the game's mediators: the context dispatcher with the game's state, data and scene
/// objects.
/// </summary>
public class CommonMediator : EventMediator
{
	[Inject]
	public IGameState state { get; set; }

	[Inject]
	public IGameData game { get; set; }

	[Inject]
	public IGameObj objs { get; set; }
}
