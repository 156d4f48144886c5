/*
 * Quits the application when its view reports a click. On registration it puts a sprite built from
 * the exit_game_yes_button texture in the base game bundle onto the view's SpriteRenderer.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

public class ExitGameButtonMediator : CommonMediator
{
	private SpriteRenderer sr;
	
	[Inject]
	public ExitGameButtonView view { get; set; }
	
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
		// ON_DESTROY maps to OnRemove, so the view's destruction removes these listeners.
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY,OnRemove);
		view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK, onClick);
	}

	void onClick(){
		Application.Quit ();
	}

	void initObjData(){
		Texture2D tex = objs.baseGameBundle.LoadAsset<Texture2D> ("exit_game_yes_button");
		// The sprite covers the whole texture and has a centred pivot of (0.5, 0.5).
		sr.sprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2 (0.5f, 0.5f));
		tex = null;
	}
}
