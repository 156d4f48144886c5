/*
 * Shows the free-spin counter, spins played and the maximum, under a title sprite from the
 * free-game bundle. OnRegister finds the two text meshes, sets the title, subscribes, fills the
 * counts through initObjData and then raises objs.freeTimes.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class GemFreeTimesTypeJMediato : FreeTimesTypeJMediator
{
    //Method

    public override void OnRegister()
    {
        timesText = view.transform.FindChild("times").GetComponent<TextMesh>();
        maxTimesText = view.transform.FindChild("maxTimes").GetComponent<TextMesh>();
        times = view.GetComponent<SpriteRenderer>();

        Texture2D t2d = objs.freeGameBundle.LoadAsset<Texture2D>("free_time_title");
        times.sprite = Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0.5f, 0.5f));
        t2d = null;

        Listen(true);
        initObjData();

        objs.freeTimes = true;
    }

    public override void OnRemove()
    {
        timesText = maxTimesText = null;
        times.sprite = null;
        times = null;
        Listen(false);
    }

    /// <summary>
    /// Signals that retrigger handling is done; when winLineDatas holds exactly one entry, it also
    /// dispatches the two events that start the win roll and end the line display.
    /// </summary>
    protected void tweenOnCompleteCallBack()
    {
        dispatcher.Dispatch(GamesEvent.GameEvents.ADD_RETRIGGER_TIMES_DONE);
        if (rng.winLineDatas.Count == 1)
        {
            dispatcher.Dispatch(GamesEvent.GameEvents.START_LISTENER_SHOW_WIN_DONE);
            dispatcher.Dispatch(GamesEvent.GameEvents.SHOW_WIN_LINE_OVER);
        }
    }

    protected override void initObjData()
    {
        //Recovery Mode
        if (recoveryState.needRecovery && recoveryState.currentScene == (int)GamesEvent.GameScenes.FREE_GAME)
        {
            timesText.text = rng.alreadyPlayFreeTimes.ToString();
            maxTimesText.text = rng.freeSpinTimes[rng.freeSpinTimeSelect].ToString();
            objs.recoveryFreeTimesMsg = true;
        }
        else
        {
            if (state.currentState == GamesEvent.GameStates.FREE_GAME)
            {
                // A fresh free game resets the played count to zero before showing it, then starts
                // the delayed-start coroutine.
                rng.alreadyPlayFreeTimes = 0;
                timesText.text = rng.alreadyPlayFreeTimes.ToString();
                maxTimesText.text = rng.freeSpinTimes[rng.freeSpinTimeSelect].ToString();
                view.StartCoroutine(delayStartFreeGameMathod());
            }
            else if (state.currentState == GamesEvent.GameStates.HISTORY)
            {
                timesText.text = freeHistory.freeCurrentTimes.ToString();
                maxTimesText.text = freeHistory.freeMaxTimes.ToString();
            }
        }
    }
}
