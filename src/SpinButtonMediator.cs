/*
 * Passes each spin click from its view on as a Spin press and, on registration, loads the
 * spin_btn_text sprite onto the child named text. The references gathered here are cleared in
 * OnRemove, which runs when the view sends ON_DESTROY.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Image = UnityEngine.UI.Image;

public class SpinButtonMediator : CommonMediator
{
	protected SpriteRenderer sr, btnTitleSr;
	protected BoxCollider2D boxCollider2D;
	protected AudioSource audio;
	protected GameObject clone;

	[Inject]
	public SpinButtonView view { get; set; }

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
		// The sound is stopped before the reference is dropped.
		audio.Stop ();
		audio = null;
		Listen(false);
	}

	void Listen(bool IsListen)
	{
		view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY,OnRemove);
		view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.SPIN_BUTTON_ON_CLICK, onClick);
	}

	void onClick(){		
		// There is no scene or state check here, unlike the help and gamble buttons, so every
		// click is sent.
		dispatcher.Dispatch (IOButtonEvent.InputButtonEvents.Spin, IOButtonEvent.ButtonStatus.PRESSED);
	}

	void playAudio(){
		audio.volume = game.voiceLevel;
		audio.Play ();
	}

	void initObjData(){
		Texture2D tex = objs.baseGameBundle.LoadAsset<Texture2D> ("spin_btn_text");
		btnTitleSr.sprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2 (0.5f, 0.5f));
		tex = null;
	}
}
