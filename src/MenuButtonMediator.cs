/*
 * Handles the menu button. A click sends OPEN_MENU when the current scene is the base game, and in
 * every scene it then sends a DemoOn press. Registration loads the menu_btn_text title sprite. The
 * view's ON_DESTROY calls OnRemove, which stops the sound and removes the listeners.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using Image = UnityEngine.UI.Image;

public class MenuButtonMediator : CommonMediator
{
	protected SpriteRenderer btnTitleSr;
	protected AudioSource audio;
	protected GameObject clone;
	protected bool canClick = true;

	[Inject]
	public MenuButtonView view { get; set; }

	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }

	public override void OnRegister ()
	{
		// Expects a child named text that carries the title SpriteRenderer.
		btnTitleSr = view.transform.FindChild ("text").GetComponent<SpriteRenderer> ();
		audio = view.GetComponent<AudioSource> ();
		Listen (true);
		initObjData ();

		objs.helpBtn = true;
	}

	public override void OnRemove ()
	{
		clone = null;
		btnTitleSr = null;
		audio.Stop ();
		audio = null;
		Listen(false);
	}

	void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY,OnRemove);
		view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK, onClick);
	}

	void onClick(){
		if (state.currentScene == GamesEvent.GameScenes.BASE_GAME) {
			dispatcher.Dispatch (GamesEvent.MenuEvents.OPEN_MENU);
		}
		// This call sits outside the if, so DemoOn is sent even when no menu opens.
		dispatcher.Dispatch (IOButtonEvent.InputButtonEvents.DemoOn, IOButtonEvent.ButtonStatus.PRESSED);
	}

	void playAudio(){
		audio.volume = game.voiceLevel;
		audio.Play ();
	}

	void initObjData(){
		Texture2D tex = objs.baseGameBundle.LoadAsset<Texture2D> ("menu_btn_text");
		btnTitleSr.sprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2 (0.5f, 0.5f));
		tex = null;
	}
}
