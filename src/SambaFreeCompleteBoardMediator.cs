/*
 * Runs the free-game completion board, which has a Start sprite, free-times text, a win figure and
 * a click collider. onClick is reached from the view's auto button or from START_PLAY_FREE_GAME.
 * While Start is visible, a click closes the board and turns auto on; after that, a click can cut
 * the return to the base game short. OnRemove stops the audio and drops the references.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class SambaFreeCompleteBoardMediator : FreeCompleteBoardMediator
{
    protected SpriteRenderer start;
    protected MeshRenderer timesR;

    //Interface Methods
    public override void OnRegister()
    {
        collider = view.GetComponent<BoxCollider2D>();
        audio = view.GetComponent<AudioSource>();
        board = view.GetComponent<SpriteRenderer>();
        winText = view.transform.FindChild("FreeGameWin").GetComponent<TextMesh>();
        timesR = view.transform.FindChild("FreeTimes").GetComponent<MeshRenderer>();
        complete = view.transform.FindChild("Complete").GetComponent<SpriteRenderer>();
        win = view.transform.FindChild("Win").GetComponent<SpriteRenderer>();
        start = view.transform.FindChild("Start").GetComponent<SpriteRenderer>();

        Texture2D t2d = objs.freeGameBundle.LoadAsset<Texture2D>("free_end_win");
        // The pivot (0, 1) anchors the win title at its top-left corner instead of its centre.
        win.sprite = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.0f, 1.0f));
        t2d = null;

        Listen(true);
        initObjData();
    }

    public override void OnRemove()
    {
        collider = null;
        start = null;

        audio.Stop();
        audio.clip = null;

        audio = null;
        winText = null;
        timesR = null;
        board = complete = win = null;
        Listen(false);
    }

    //Mine Methods
    protected override void onClick()
    {
        // A visible Start means the board is the opening screen; the click hides it and disables
        // the collider so the board takes no further clicks.
        if (start.enabled)
        {
            if (canClick)
            {
                start.enabled = false;
                // canClick is cleared with the hiding, so a second event in the same state does
                // nothing.
                canClick = false;
                board.enabled = false;
                collider.enabled = false;
                timesR.enabled = false;
                dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_AUTO_SWITCH, true);
            }
        }
        else
        {
            // All three must hold: clicking is allowed, a backToBase coroutine is pending, and the
            // wins have finished showing. The coroutine is stopped before RETURN_TO_BASE_GAME is
            // dispatched directly.
            if(canClick && backToBase != null && state.currentState == GamesEvent.GameStates.SHOW_WIN_DONE)
            {
                canClick = false;
                view.StopCoroutine(backToBase);
                dispatcher.Dispatch(GamesEvent.GameEvents.RETURN_TO_BASE_GAME, true);
            }
        }
    }

    private void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
        // The auto-button event arrives on the view's dispatcher and START_PLAY_FREE_GAME on the
        // shared one; both run onClick.
        view.dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.AUTO_BUTTON_ON_CLICK, onClick);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.START_PLAY_FREE_GAME, onClick);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.FREE_GAME_COMPLETED, onShowComplete);
    }
}
