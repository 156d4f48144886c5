/*
 * Swaps its sprite to onClickSprite on a mouse press and back to onReleaseSprite on release. It
 * sends SPIN_BUTTON_ON_CLICK on the press and ON_DESTROY when destroyed.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

public class SpinButtonView : View
{
	private SpriteRenderer sr;
	public Sprite onClickSprite;
	public Sprite onReleaseSprite;

	[Inject]
	public IEventDispatcher dispatcher { get; set; }

	[Inject]
	public IGameState state { get; set; }

	void Awake()
	{
		// Cached in Awake, before any mouse callback can use it.
		sr = GetComponent<SpriteRenderer>();
	}

	void OnMouseUp() {

		sr.sprite = onReleaseSprite;
	}

	void OnMouseDown()
	{
			sr.sprite = onClickSprite;
			dispatcher.Dispatch(ButtonEvent.ButtonEvents.SPIN_BUTTON_ON_CLICK);
	}

	void OnDestroy()
	{
		dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
	}
}
