/*
 * Forwards mouse presses as SPIN_BUTTON_ON_CLICK, the same event the spin button's view sends, and
 * its destruction as ON_DESTROY.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class LineAndBetView : View
{
	[Inject]
	public IEventDispatcher dispatcher { get; set; }

	void OnMouseDown()
	{
		dispatcher.Dispatch(ButtonEvent.ButtonEvents.SPIN_BUTTON_ON_CLICK);
	}

	void OnDestroy()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
