/*
 * Maps each incoming event to a new value of the shared game state's currentState and, for some
 * events, its currentScene. Other commands read these values to decide what they may do:
 * CheckCanSpinCommand checks the scene and state before spinning, and DemoSelectCommand only asks
 * for a spin in GAME_IDLE or SHOW_WIN_DONE. An event with no case here leaves both values
 * unchanged.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class ChangeStateCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher{ get; set;}

	[Inject]
	public IGameState state { get; set; }

	[Inject]
	public ILogService log { get; set; }

	public override void Execute ()
	{
		// Casting to int lets one switch hold cases from GamesEvent, ReelEvent and SystemEvent.
		// Any event type without a case falls through, and the state is left untouched.
		switch ((int)evt.type)
		{
			// Finishing start-up, leaving history and any speed change all return the game to idle
			// in the base game.
			case (int)GamesEvent.GameEvents.INIT_DONE:
			case (int)GamesEvent.GameEvents.BACK_BASE_GAME_FROM_HISTORY:
			case (int)GamesEvent.GameEvents.SPEED_CHANGE_NORMAL:
			case (int)GamesEvent.GameEvents.SPEED_CHANGE_FAST:
			case (int)GamesEvent.GameEvents.SPEED_CHANGE_ULTRA:
				state.currentState = GamesEvent.GameStates.GAME_IDLE;
				state.currentScene = GamesEvent.GameScenes.BASE_GAME;
				break;

			case (int)GamesEvent.GameEvents.FREE_FROM_FREE_SELECT:
			case (int)GamesEvent.GameEvents.INDEX_SELECT_FROM_FREE_SELECT:
				// evt.data must turn into the text "True" or "False", or bool.Parse throws before
				// any state is written. True means there is a win to show, so the state waits to
				// show the win line.
				if (bool.Parse(evt.data.ToString()))
				{
					state.currentState = GamesEvent.GameStates.WAIT_SHOW_WIN_LINE;
				}
				else
				{
					state.currentState = GamesEvent.GameStates.GAME_IDLE;
				}
				// The scene is set to the base game in both branches.
				state.currentScene = GamesEvent.GameScenes.BASE_GAME;
				break;

			case (int)GamesEvent.GameEvents.TO_GAME_MENU_SCENE:
				state.currentState = GamesEvent.GameStates.GAME_MENU;
				state.currentScene = GamesEvent.GameScenes.GAME_MENU;
				break;

			case (int)GamesEvent.GameEvents.TO_CHECK_ACCOUNT:
                state.currentState = GamesEvent.GameStates.GAME_MENU_ACCOUNT;
				state.currentScene = GamesEvent.GameScenes.GAME_MENU_ACCOUNT;
				break;

			case (int)GamesEvent.GameEvents.FROM_EVENT_RESULT_TO_MENU:
				state.currentState = GamesEvent.GameStates.GAME_IDLE;
				state.currentScene = GamesEvent.GameScenes.BASE_GAME;
				break;

			// CHECK_SPIN changes only the state, so the current scene decides the result. In the
			// base game the state goes to idle; in any other scene, such as the free game, it goes
			// to SHOW_WIN_DONE.
			case (int)GamesEvent.GameEvents.CHECK_SPIN:
				if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
				{
					state.currentState = GamesEvent.GameStates.GAME_IDLE;
				}
				else
				{
					state.currentState = GamesEvent.GameStates.SHOW_WIN_DONE;
				}
				break;

			// The cases from here on change only the state and keep the scene as it was. For
			// example, SPIN during the free game leaves the scene at FREE_GAME.
			case (int)GamesEvent.GameEvents.SPIN:
				state.currentState = GamesEvent.GameStates.REEL_ROLLING;
				break;

			case (int)GamesEvent.GameEvents.ON_ALL_REEL_IS_STOPED:
				state.currentState = GamesEvent.GameStates.ALL_REEL_STOPED;
				break;

			// The win-line display moves through SHOW_ALL_WIN_LINES, SHOW_ALL_WIN_LINES_OVER,
			// SHOW_WIN_LINE and SHOW_WIN_DONE as each event arrives.
			case (int)ReelEvent.ReelEvents.START_SHOW_WIN_LINE:
				state.currentState = GamesEvent.GameStates.SHOW_ALL_WIN_LINES;
				break;

			case (int)GamesEvent.GameEvents.SHOW_ALL_WIN_LINES_OVER:
				state.currentState = GamesEvent.GameStates.SHOW_ALL_WIN_LINES_OVER;
				break;

			case (int)ReelEvent.ReelEvents.SHOW_WIN_LINE:
				state.currentState = GamesEvent.GameStates.SHOW_WIN_LINE;
				break;

			case (int)GamesEvent.GameEvents.SHOW_WIN_LINE_OVER:
			case (int)ReelEvent.ReelEvents.SHOW_FREE_WIN_DONE:
				state.currentState = GamesEvent.GameStates.SHOW_WIN_DONE;
				break;

			case (int)GamesEvent.GameEvents.CHANGE_TO_DENOM:
				state.currentState = GamesEvent.GameStates.DENOM;
				break;

			case (int)GamesEvent.GameEvents.CHANGE_TO_HELP:
			case (int)GamesEvent.GameEvents.TO_HELP_FROM_OTHER:
				state.currentState = GamesEvent.GameStates.HELP; 
				break;

			case (int)GamesEvent.GameEvents.CHANGE_TO_GAMBLE:
				state.currentState = GamesEvent.GameStates.GAMBLE;
				state.currentScene = GamesEvent.GameScenes.GAMBLE;
				break;

			case (int)GamesEvent.GameEvents.CHANGE_FREE_SELECT:
				state.currentState = GamesEvent.GameStates.FREE_SELECT;
				state.currentScene = GamesEvent.GameScenes.FREE_GAME_SELECT;
				break;

			case (int)GamesEvent.GameEvents.CHANGE_FREE:
				state.currentState = GamesEvent.GameStates.FREE_GAME;
				state.currentScene = GamesEvent.GameScenes.FREE_GAME;
				break;

			case (int)GamesEvent.GameEvents.AUTO_PLAY_FROM_SETTING:
				state.currentState = GamesEvent.GameStates.AUTO_PLAY_WAIT_SPIN;
				break;

			case (int)GamesEvent.GameEvents.ON_HISTORY_MODE:
				state.currentState = GamesEvent.GameStates.HISTORY;
				break;

			// The BACK_* system events change only the scene and keep whatever currentState an
			// earlier event set. ChangeTypeJSceneCommand dispatches BACK_BASE_SCENE after it loads
			// the base scene.
			case (int)SystemEvent.SystemEvents.BACK_BASE_SCENE:
				state.currentScene = GamesEvent.GameScenes.BASE_GAME;
				break;

			case (int)SystemEvent.SystemEvents.BACK_FREE_SELECT_SCENE:
				state.currentScene = GamesEvent.GameScenes.FREE_GAME_SELECT;
				break;

			case (int)SystemEvent.SystemEvents.BACK_FREE_SCENE:
				state.currentScene = GamesEvent.GameScenes.FREE_GAME;
				break;

			case (int)SystemEvent.SystemEvents.BACK_GAMBLE_SCENE:
				state.currentScene = GamesEvent.GameScenes.GAMBLE;
				break;

			// A server lock and a jackpot lock both enter LOCK, and UNLOCK returns to idle
			// whichever of them set it.
			case (int)GamesEvent.GameEvents.SERVER_LOCK:
				state.currentState = GamesEvent.GameStates.LOCK;
				break;

			case (int)GamesEvent.GameEvents.JACKPOT_LOCK:
				state.currentState = GamesEvent.GameStates.LOCK;
				break;

			case (int)GamesEvent.GameEvents.UNLOCK:
				state.currentState = GamesEvent.GameStates.GAME_IDLE;
				break;

			case (int)GamesEvent.GameEvents.HAND_PAY:
				state.currentState = GamesEvent.GameStates.HAND_PAY;
				break;

			// Closing hand pay, and closing cash over below, also set the attendant key-out state
			// to RELEASED. The events that open these states leave it alone.
			case (int)GamesEvent.GameEvents.HAND_PAY_CLOSE:
				state.currentState = GamesEvent.GameStates.GAME_IDLE;
				state.AttendantKeyOutState = GamesEvent.AttendantKeyOutState.RELEASED;
				break;

			case (int)GamesEvent.GameEvents.CASH_OVER:
				state.currentState = GamesEvent.GameStates.CASH_OVER;
				break;

			case (int)GamesEvent.GameEvents.CASH_OVER_CLOSE:
				state.currentState = GamesEvent.GameStates.GAME_IDLE;
				state.AttendantKeyOutState = GamesEvent.AttendantKeyOutState.RELEASED;
				break;

			case (int)GamesEvent.GameEvents.SHOW_HIT_JP:
				state.currentState = GamesEvent.GameStates.JACKPOT;
				break;
		}
	}
}
