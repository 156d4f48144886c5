/*
 * Offers a public moveDone that announces DRAW_CEMARA_MOVE_DONE on the context dispatcher; its
 * OnDestroy does nothing.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using strange.extensions.context.api;

public class DrawCameraView : View
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher contextDispatcher { get; set; }

	public void moveDone(){
		contextDispatcher.Dispatch (GamesEvent.CemaeraEvents.DRAW_CEMARA_MOVE_DONE);
	}

	private void OnDestroy()
	{
	}
}
