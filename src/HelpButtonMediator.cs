/*
 * Handles the help button. A click in the base game, while canClick is set, is passed on as a Help
 * press. CREATE_HELP makes a Help object from a prefab if none exists, plays the button sound and,
 * half a second later, sends CHANGE_TO_HELP. canClick is cleared while that delay runs, so a click
 * during it is ignored.
 */
using System;
using System.Collections;
using strange.extensions.mediation.impl;
using UnityEngine;
using Image = UnityEngine.UI.Image;

public class HelpButtonMediator : CommonMediator
{
	protected SpriteRenderer btnTitleSr;
	protected AudioSource audio;
	protected GameObject clone;
	protected bool canClick = true;

	[Inject]
	public HelpButtonView view { get; set; }

	[Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
	public GameObject contextView { get; set; }

	public override void OnRegister ()
	{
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

		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.CREATE_HELP, createHelpScene);
		dispatcher.UpdateListener (IsListen, GamesEvent.GameEvents.CREATE_HELP, playAudio);
		// The sound also plays on HELP_BUTTON_CLICKED, not only on CREATE_HELP.
		dispatcher.UpdateListener (IsListen, ButtonEvent.ButtonEvents.HELP_BUTTON_CLICKED, playAudio);
	}

	void onClick(){
		if (canClick && state.currentScene == GamesEvent.GameScenes.BASE_GAME) {
			dispatcher.Dispatch (IOButtonEvent.InputButtonEvents.Help, IOButtonEvent.ButtonStatus.PRESSED);
		} 
	}

	void playAudio(){
		audio.volume = game.voiceLevel;
		audio.Play ();
	}

	protected virtual void createHelpScene(){
		canClick = false;
		// Looking the object up by name means a Help object left from an earlier call is reused,
		// not duplicated.
		if(GameObject.Find("Help") == null)
		{
			GameObject _load = Resources.Load<GameObject>("Prefabs/SlotGame/Help");
			clone = UnityEngine.Object.Instantiate(_load) as GameObject;
			// The clone is parented under the context view's parent and placed at (-10, -3.84, 0).
			clone.transform.parent = contextView.transform.parent;
			clone.name = "Help";
			clone.transform.position = new Vector3(-10f, -3.84f, 0);
			_load = null;
		}
		view.StartCoroutine (delayPlay ());
	}

	protected IEnumerator delayPlay(){
		yield return new WaitForSeconds (0.5f);
		dispatcher.Dispatch (GamesEvent.GameEvents.CHANGE_TO_HELP);
		canClick = true;
	}

	void initObjData(){
		Texture2D tex = objs.baseGameBundle.LoadAsset<Texture2D> ("help_btn_text");
		btnTitleSr.sprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2 (0.5f, 0.5f));
		tex = null;
	}
}
