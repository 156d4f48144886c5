/*
 * Sends ON_DESTROY on its own dispatcher when destroyed, so the mediator can remove its listeners.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class DenomCameraView : View
{
	[Inject]
	public IEventDispatcher dispatcher { get; set; }

	private void OnDestroy()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
