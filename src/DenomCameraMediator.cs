/*
 * Shows a camera when the dispatcher sends CHANGE_TO_DENOM and hides it on CHANGE_DENOM. Each
 * showing also starts a five-second timer that hides the camera again and sends CHANGE_DENOM
 * itself if the camera is still on. The timer runs as a coroutine on the view, and its enumerator
 * is kept so that OnRemove and hideCamera can stop it.
 */
using System.Collections;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

public class DenomCameraMediator : EventMediator
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set; }

	[Inject]
	public DenomCameraView view { get; set; }

	private Camera camera;
	/// <summary>
	/// Holds the returnToBase timer last started by showCamera, or null before the first showing.
	/// </summary>
	private IEnumerator coroutine;

	public override void OnRegister ()
	{
		Listen(true);

		camera = view.GetComponent<Camera> ();
		camera.rect = new Rect (0, 0, 1, 1);
		camera.orthographicSize = 3.58f;
	}

	public override void OnRemove ()
	{
		camera = null;

		if (coroutine != null) 
		{
			view.StopCoroutine (coroutine);
		}

		Listen(false);
	}

	void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY,OnRemove);

		//CHANGE SCENE
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.CHANGE_TO_DENOM, showCamera);
		dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.CHANGE_DENOM, hideCamera);
	}

	//CHANGE SCENE
	private void showCamera()
	{
		camera.enabled = true;
		// An earlier timer is stopped first, as the field keeps only the newest.
		if (coroutine != null) 
		{
			view.StopCoroutine (coroutine);
		}
		coroutine = returnToBase ();
		view.StartCoroutine (coroutine);
	}

	private void hideCamera()
	{
		camera.enabled = false;
		if (coroutine != null) 
		{
			view.StopCoroutine (coroutine);
		}
	}

	private IEnumerator returnToBase()
	{
		yield return new WaitForSeconds (5f);
		// Only a camera still shown after five seconds is hidden and announced.
		if (camera.enabled) 
		{
			camera.enabled = false;
			dispatcher.Dispatch (GamesEvent.GameEvents.CHANGE_DENOM);
		}
	}
}
