/*
 * Sets up a camera when it registers. It plays InDrawSceneAnimation from time zero in two cases: a
 * recovery is pending with select state 0, or no recovery is pending and the state is not HISTORY.
 * It then gives the camera a full-screen rect and a size that depends on the HISTORY state.
 * OnRemove stops the clip and asks Unity to unload unused assets.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

public class DrawCameraMediator : EventMediator
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher { get; set; }

	[Inject]
	public DrawCameraView view { get; set; }

	[Inject]
	public IRecoveryGameState recoveryState { get; set; }

	[Inject]
	public IFreeSelectRecovery selectRecovery { get; set; }

	[Inject]
	public IGameState state { get; set; }

	private Animation animation;
	private Camera camera;
	private string animationClipName;

	public override void OnRegister ()
	{
		animationClipName = "InDrawSceneAnimation";
		camera = view.GetComponent<Camera> ();

		// Recovery Situation
		if (recoveryState.needRecovery && selectRecovery.selectState == 0) 
		{
			// On the recovery path the clip is also set as the default before playing, while the
			// normal path plays it by name only.
			animation = view.GetComponent<Animation> ();
			animation.clip = animation.GetClip (animationClipName);
			animation [animationClipName].time = 0.0f;
			animation.Play (animationClipName);
		}
		else if (state.currentState == GamesEvent.GameStates.HISTORY) 
		{
			// Overwritten below, where HISTORY gives 4.26.
			camera.orthographicSize = 3.83f;
		}
		else if(!recoveryState.needRecovery)
		{
			animation = view.GetComponent<Animation> ();
			animation [animationClipName].time = 0.0f;
			animation.Play (animationClipName);
		}

		camera.rect = new Rect (0, 0, 1, 1);
		if (state.currentState == GamesEvent.GameStates.HISTORY) 
		{
			camera.orthographicSize = 4.26f;
		}
		else
		{
			camera.orthographicSize = 3.58f;
		}
	}

	public override void OnRemove ()
	{
		if (animation != null)
		{
			animation.Stop ();
			animation.clip = null;
		}
		camera = null;
		Resources.UnloadUnusedAssets ();
	}
}
