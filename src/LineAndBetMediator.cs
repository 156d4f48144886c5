/*
 * Keeps the BetNum text showing game.betList at game.betIndex, setting it on registration and
 * again on each CHANGE_BET. It also loads the bet_btn_text title sprite.
 */
using System;
using strange.extensions.mediation.impl;
using UnityEngine;
using Image = UnityEngine.UI.Image;
using Object = UnityEngine.Object;

public class LineAndBetMediator : CommonMediator
{
	protected SpriteRenderer btnTitleSr;
	protected TextMesh bet;
	protected AudioSource audio;

	[Inject]
	public LineAndBetView view { get; set; }

	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }

	[Inject]
	public IMathRNG rng { get; set; }

	public override void OnRegister ()
	{
		bet = view.transform.FindChild ("BetNum").GetComponent<TextMesh> ();
		btnTitleSr = view.transform.FindChild ("text").GetComponent<SpriteRenderer> ();
		audio = view.GetComponent<AudioSource> ();
		Listen (true);
		initObjData ();

		objs.helpBtn = true;
	}

	public override void OnRemove ()
	{
		btnTitleSr = null;
		audio = null;
		Listen(false);
	}

	protected void Listen(bool IsListen)
	{
		// The view's ON_DESTROY calls OnRemove, which unregisters all three listeners.
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY,OnRemove);
		view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.SPIN_BUTTON_ON_CLICK, onClick);
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.CHANGE_BET, onChangeBet);
	}

	// The view's click is a spin click, sent on as a Spin press like the spin button's.
	protected void onClick(){
		dispatcher.Dispatch (IOButtonEvent.InputButtonEvents.Spin, IOButtonEvent.ButtonStatus.PRESSED);
	}

	protected void onChangeBet(){		
		// The format rounds to whole units and groups thousands with the current culture's
		// separator; for example, 12500 shows as 12,500 and 0 as 0.
		bet.text = string.Format ("{0:#,0}", game.betList [game.betIndex]);
	}

	protected void playAudio(){
		audio.volume = game.voiceLevel;
		audio.Play ();
	}

	/// <summary>
	/// Virtual, so a subclass may replace this setup; it fills the bet text before building the
	/// title sprite from the base game bundle.
	/// </summary>
	protected virtual void initObjData(){
		bet.text = string.Format ("{0:#,0}", game.betList [game.betIndex]);
		Texture2D tex = objs.baseGameBundle.LoadAsset<Texture2D> ("bet_btn_text");
		btnTitleSr.sprite = Sprite.Create (tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2 (0.5f, 0.5f));
		tex = null;
	}
}
