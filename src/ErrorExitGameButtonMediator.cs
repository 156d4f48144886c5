/*
 * Quits the application when its view reports a click. It listens on the view's dispatcher from
 * registration until the view's ON_DESTROY calls OnRemove.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

public class ErrorExitGameButtonMediator : CommonMediator
{
	private SpriteRenderer sr;
	
	[Inject]
	public ErrorExitGameButtonView view { get; set; }
	
	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }

	public override void OnRegister ()
	{
		sr = view.GetComponent<SpriteRenderer> ();
		Listen (true);
		initObjData ();
	}

	public override void OnRemove ()
	{
		sr = null;
		Listen(false);
	}

	void Listen(bool IsListen)
	{
		// OnRemove is itself the ON_DESTROY handler, so destroying the view removes both
		// listeners.
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY,OnRemove);
		view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK, onClick);
	}

	void onClick(){
		Application.Quit ();
	}

	void initObjData(){
	}
}
