/*
 * Shows the win amount as a rolling number with scoring sounds in the base, free and gamble
 * scenes. OnRegister picks clips by scene, finds the title sprite, text and AudioSource,
 * subscribes, and sets the starting text and title through initObjData. showLinesWin starts an
 * iTween value tween whose update and complete callbacks write the text and finish the roll;
 * jumpToEnd, locked and OnRemove cut it short. haveTween records whether that tween is running,
 * and nowAmount carries the free-game total already shown so the next roll starts from it.
 */
using strange.extensions.mediation.impl;
using System.Collections;
using UnityEngine;

public class PlayerWinMediator : CommonMediator
{
    protected TextMesh win;
    /// <summary>
    /// Free-game running total already on screen; the next free-game roll starts from this value.
    /// </summary>
    protected double nowAmount;
    protected AudioSource audio;
    protected AudioClip scoring;
    protected AudioClip scoringEnd;
    /// <summary>
    /// True while runWinItween runs, so the tween is stopped by name only when one exists.
    /// </summary>
    protected bool haveTween;
    protected SpriteRenderer titleSr;
    //Dll Injection
    [Inject]
    public PlayerWinView view { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    [Inject]
    public IRollWinTime rollTime { get; set; }

    [Inject]
    public IBaseGameHistory baseHistory { get; set; }

    [Inject]
    public IFreeGameHistory freeHistory { get; set; }

    [Inject]
    public IGambleGameHistory gambleHistory { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    [Inject]
    public IFreeGameRecovery freeRecovery { get; set; }

    //Interface Methods
    public override void OnRegister()
    {
        // Any scene other than the base game, gamble included, uses the free-game clips.
        if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
        {
            scoring = Resources.Load<AudioClip>("Music/basegame/base_scoring");
            scoringEnd = Resources.Load<AudioClip>("Music/basegame/base_scoring_end");
        }
        else
        {
            scoring = Resources.Load<AudioClip>("Music/freegame/free_scoring");
            scoringEnd = Resources.Load<AudioClip>("Music/freegame/free_scoring_end");
        }
        titleSr = view.GetComponent<SpriteRenderer>();
        win = view.transform.FindChild("txt").GetComponent<TextMesh>();
        audio = view.GetComponent<AudioSource>();

        Listen(true);
        initObjData();

        objs.playerWin = true;
    }

    public override void OnRemove()
    {
        scoring = null;
        scoringEnd = null;
        audio.Stop();
        audio = null;

        titleSr.sprite = null;
        titleSr = null;

        if (haveTween)
        {
            haveTween = false;
            iTween.StopByName("runWinItween");
        }

        win = null;
        Listen(false);
    }

    //Mine Methods
    protected void Listen(bool IsListen)
    {
        // OnRemove fires from the view's own dispatcher when the view is destroyed; the other
        // events come from the shared game dispatcher.
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);

        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.START_LISTENER_SHOW_WIN_DONE, showLinesWin);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.CANCEL_SHOW_WIN, jumpToEnd);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.TAKE_WIN, clearWin);
        // Switching to gamble finishes the roll at once, just as a cancel does.
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.CHANGE_TO_GAMBLE, jumpToEnd);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.LOCK, locked);
        dispatcher.UpdateListener(IsListen, ButtonEvent.ButtonEvents.CHANG_VOICE, voiceChange);
    }

    public void showLinesWin()
    {
        Hashtable args = new Hashtable();
        // In the base game the roll always starts from 0, and a non-zero gamble total replaces the
        // line win as the target.
        if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
        {
            args.Add("from", 0);
            if (rng.sumGambleAmount == 0d)
            {
                args.Add("to", rng.sumWinAmount);
                args.Add("time", rollTime.getRollingTimeByWinAmount(rng.sumWinAmount));
            }
            else
            {
                args.Add("to", rng.sumGambleAmount);
                args.Add("time", rollTime.getRollingTimeByWinAmount(rng.sumGambleAmount));
            }
        }
        else
        {
            // The free game rolls only the new part: with nowAmount 500 and sumFreeWinAmount 800,
            // the text runs from 500 to 800 over the time given for 300.
            args.Add("from", nowAmount);
            args.Add("to", rng.sumFreeWinAmount);
            args.Add("time", rollTime.getRollingTimeByWinAmount(rng.sumFreeWinAmount - nowAmount));
        }
        // iTween sends these named callbacks to view.gameObject, which is how it reaches
        // tweenOnUpdateCallBack and tweenOnCompleteCallBack.
        args.Add("onupdate", "tweenOnUpdateCallBack");
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("name", "runWinItween");
        args.Add("oncomplete", "tweenOnCompleteCallBack");
        iTween.ValueTo(view.gameObject, args);
        haveTween = true;

        // The looping scoring sound plays only while no big win is showing.
        if (state.bigwinState == GamesEvent.BigwinStates.BIG_WIN_OFF)
        {
            audio.clip = scoring;
            audio.loop = true;
            audio.volume = game.voiceLevel;
            audio.Play();
        }
    }

    protected void jumpToEnd()
    {
        if (haveTween)
        {
            haveTween = false;
            iTween.StopByName("runWinItween");
        }
        if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
        {
            // With havePlayGamble set, a non-zero gamble total is the final figure; otherwise the
            // line win is.
            if (game.havePlayGamble)
            {
                if (rng.sumGambleAmount == 0d)
                {
                    win.text = string.Format("{0:#,0}", rng.sumWinAmount);
                }
                else
                {
                    win.text = string.Format("{0:#,0}", rng.sumGambleAmount);
                }
            }
            else
            {
                win.text = string.Format("{0:#,0}", rng.sumWinAmount);
            }
        }
        else if (state.currentScene == GamesEvent.GameScenes.GAMBLE)
        {
            win.text = string.Format("{0:#,0}", rng.sumWinAmount);
        }
        else
        {
            // Storing the total makes the next free-game roll start from the figure now shown.
            nowAmount = rng.sumFreeWinAmount;
            win.text = string.Format("{0:#,0}", rng.sumFreeWinAmount);
        }

        // The end sound follows the same big-win rule as the scoring loop.
        if (state.bigwinState == GamesEvent.BigwinStates.BIG_WIN_OFF)
        {
            audio.clip = scoringEnd;
            audio.loop = false;
            audio.volume = game.voiceLevel;
            audio.Play();
        }
    }

    protected void clearWin()
    {
        // Only the base game resets to 0; the free-game and gamble texts keep their figure.
        if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
        {
            win.text = "0";
        }
    }

    //iTween callback
    protected void tweenOnUpdateCallBack(float x)
    {
        // #,0 groups thousands and rounds off decimals, so 12345.6 shows as 12,346.
        win.text = string.Format("{0:#,0}", x);
    }

    protected void tweenOnCompleteCallBack()
    {
        // Clearing the flag keeps later stop calls from targeting a tween that has already ended.
        haveTween = false;
        //動畫結束
        dispatcher.Dispatch(GamesEvent.GameEvents.SHOW_WIN_CREDIT_OVER);
        if (state.currentScene == GamesEvent.GameScenes.FREE_GAME)
        {
            nowAmount = rng.sumFreeWinAmount;
        }

        audio.clip = scoringEnd;
        audio.loop = false;
        audio.volume = game.voiceLevel;
        audio.Play();
    }

    protected void initObjData()
    {
        Texture2D t2d = null;
        //Recovery Mode
        if (recoveryState.needRecovery)
        {
            if (state.currentScene == GamesEvent.GameScenes.FREE_GAME)
            {
                nowAmount = rng.sumFreeWinAmount;
                win.text = string.Format("{0:#,0}", rng.sumFreeWinAmount);
                t2d = objs.freeGameBundle.LoadAsset<Texture2D>("free_win");
            }
            else if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
            {
                t2d = objs.baseGameBundle.LoadAsset<Texture2D>("base_win");
                win.text = string.Format("{0:#,0}", rng.sumWinAmount);
            }
            else
            {
                t2d = objs.gambleBundle.LoadAsset<Texture2D>("gamble_win");
                win.text = string.Format("{0:#,0}", rng.inGambleSumWinAmount);
            }
            objs.recoveryWin = true;
        }
        else
        {
            if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
            {
                win.text = string.Format("{0:#,0}", rng.sumWinAmount);
                t2d = objs.baseGameBundle.LoadAsset<Texture2D>("base_win");
            }
            else if (state.currentState == GamesEvent.GameStates.FREE_GAME)
            {
                win.text = string.Format("{0:#,0}", rng.sumFreeWinAmount);
                t2d = objs.freeGameBundle.LoadAsset<Texture2D>("free_win");
                nowAmount = rng.sumFreeWinAmount;
            } 
            else if (state.currentScene == GamesEvent.GameScenes.GAMBLE)
            {
                win.text = string.Format("{0:#,0}", rng.sumWinAmount);
            }
        }
        // Null means no title texture was chosen, as with gamble outside recovery or an unmatched
        // state.
        if (t2d != null)
        {
            titleSr.sprite = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.5f, 0.5f));
        }
        t2d = null;
    }

    protected void voiceChange()
    {
        audio.volume = game.voiceLevel;
    }

    /// <summary>
    /// LOCK stops both the roll and any playing sound; the text keeps the last value written.
    /// </summary>
    protected void locked()
    {
        if (haveTween)
        {
            haveTween = false;
            iTween.StopByName("runWinItween");
        }
        audio.Stop();
    }
}
