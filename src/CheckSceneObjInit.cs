/*
 * Polls every 0.1 seconds in a coroutine run on the context view's GameBootstrap until the current
 * scene's objects report ready. It then dispatches INIT_DONE, ON_BASE_GAME or ON_FREE_GAME once
 * and stops. In any other scene the loop keeps polling.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class CheckSceneObjInit : EventCommand
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher{get; set;}

	[Inject(ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView{ get; set; }

	[Inject]
	public IGameObj objs{get; set;}

	[Inject]
	public IGameState state {get; set;}

	public override void Execute ()
	{
		MonoBehaviour mono = contextView.GetComponent<GameBootstrap> ();
		mono.StartCoroutine (delayMathod ());
	}

	IEnumerator delayMathod ()
	{
		while (true)
		{
			// INIT is checked apart from the base/free chain, and whichever scene matches first
			// ends the loop.
			if( state.currentScene == GamesEvent.GameScenes.INIT && objs.initCheck() )
			{
				dispatcher.Dispatch (GamesEvent.GameEvents.INIT_DONE);
				break;
			}

			if( state.currentScene == GamesEvent.GameScenes.BASE_GAME && objs.baseGameCheck () )
			{
				dispatcher.Dispatch (GamesEvent.GameEvents.ON_BASE_GAME);
				break;
			}
			else if( state.currentScene == GamesEvent.GameScenes.FREE_GAME && objs.freeGameCheck() )
			{
				dispatcher.Dispatch (GamesEvent.GameEvents.ON_FREE_GAME);
				break;
			}

			yield return new WaitForSeconds (0.1f);
		}
	}
}
