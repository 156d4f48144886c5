/*
 * Shows the gamble button when START_LISTENER_SHOW_WIN_DONE arrives and the rules allow a gamble,
 * and hides it on AFTER_TAKE_WIN_OVER. Showing and hiding switch the button sprite, its title
 * sprite and its collider together, so a hidden button takes no clicks. A click in the base game
 * is passed on as a StopFifthReel press. On registration the title sprite is loaded from
 * gamble_btn_text.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Image = UnityEngine.UI.Image;

public class GambleButtonMediator : CommonMediator
{
	protected SpriteRenderer sr, btnTitleSr;
	protected BoxCollider2D boxCollider2D;
	protected AudioSource audio;
	protected GameObject clone;

	[Inject]
	public GambleButtonView view { get; set; }

	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }

	[Inject]
	public IMathRNG rng { get; set; }

	public override void OnRegister ()
	{	
		btnTitleSr = view.transform.FindChild ("text").GetComponent<SpriteRenderer> ();
		boxCollider2D = view.GetComponent<BoxCollider2D> ();
		sr = view.GetComponent<SpriteRenderer> ();

		audio = view.GetComponent<AudioSource> ();

		Listen (true);
		initObjData ();

		objs.helpBtn = true;
	}

	public override void OnRemove ()
	{
		boxCollider2D = null;
		clone = null;
		btnTitleSr = sr = null;
		// Any playing sound is stopped before the reference is dropped.
		audio.Stop ();
		audio = null;
		Listen(false);
	}

	void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY,OnRemove);
		view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.BASE_GAME_GAMBLE_BUTTON_ON_CLICK, onClick);

		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.START_LISTENER_SHOW_WIN_DONE, showGambleBtn);

		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.AFTER_TAKE_WIN_OVER, hideGambleBtn);
	}

	public void showGambleBtn(){
		if (state.currentScene == GamesEvent.GameScenes.BASE_GAME) {
			if (state.currentState == GamesEvent.GameStates.SHOW_WIN_LINE
				|| state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE) {
				// A gamble is offered only if none has been played, the times limit is above zero
				// and the summed win is below the gamble win limit; for example, a limit of 1000
				// with a win of 1000 keeps the button hidden.
				if (!game.havePlayGamble && game.gambleMaxTimesLimit > 0 && rng.sumWinAmount < game.gambleWinLimit) {
					btnTitleSr.enabled = sr.enabled = true;
					boxCollider2D.enabled = true;
				}
			}
		}

	}

	public void hideGambleBtn(){
		btnTitleSr.enabled = sr.enabled = false;
		boxCollider2D.enabled = false;
	}

	void onClick(){
		if (state.currentScene == GamesEvent.GameScenes.BASE_GAME) {
			dispatcher.Dispatch (IOButtonEvent.InputButtonEvents.StopFifthReel, IOButtonEvent.ButtonStatus.PRESSED);
		}
	}

	void playAudio(){
		audio.volume = game.voiceLevel;
		audio.Play ();
	}

	void initObjData(){
		Texture2D tex = objs.baseGameBundle.LoadAsset<Texture2D> ("gamble_btn_text");
		btnTitleSr.sprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2 (0.5f, 0.5f));
		tex = null;
	}
}
