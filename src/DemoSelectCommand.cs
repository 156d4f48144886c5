/*
 * Turns on demo mode with the type given in the event data. If the base game is idle or has
 * finished showing a win, it asks for a spin check at once.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class DemoSelectCommand : EventCommand
{
	[Inject]
	public IMathService mathService { get; set; }
	[Inject]
	public IGameState state{ get; set; }

	public override void Execute ()
	{
		mathService.demoModeOn = true;
		mathService.demoModeType = evt.data.ToString ();

		if (state.currentScene == GamesEvent.GameScenes.BASE_GAME) {
			if (state.currentState == GamesEvent.GameStates.GAME_IDLE || state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE) {
				dispatcher.Dispatch (GamesEvent.GameEvents.CHECK_SPIN);
			}
		}
	}
}
