/*
 * A view that turns a mouse press into AUTO_BUTTON_ON_CLICK and its destruction into ON_DESTROY,
 * both on the injected dispatcher.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class FreeCompleteBoardView : View
{
	[Inject]
	public IEventDispatcher dispatcher { get; set; }

	void OnMouseDown()
	{
		dispatcher.Dispatch(ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK);
	}

	void OnDestroy()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
