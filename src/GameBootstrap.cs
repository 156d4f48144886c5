/*
 * Unity entry object that starts the game's Strange IoC context at Awake and stays alive across
 * scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.api;

public class GameBootstrap : ContextView
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher{get;set;}

	void Awake ()
	{
		Screen.SetResolution(1280, 720, false);

		DontDestroyOnLoad(this);
		context = new SlotBaseGameContext(this);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	protected void OnDestroy ()  
	{  
		// Sent before OnRemove, so shutdown listeners run while the context is still in place.
		contextDispatcher.Dispatch( GamesEvent.GameEvents.PROGRAM_DESTROY );
		context.OnRemove ();  
	}
}
