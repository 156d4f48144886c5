using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the free-spin counters: starts the free game, counts the spins played and counts the
/// maximum up to a retriggered one.
/// </summary>
public class FreeTimesTypeJMediator : CommonMediator
{
    protected TextMesh timesText, maxTimesText;
    protected SpriteRenderer times;

    [Inject]
    public FreeTimesTypeJView view { get; set; }

    [Inject]
    public IMathRNG rng { get; set; }

    [Inject]
    public IRecoveryGameState recoveryState { get; set; }

    [Inject]
    public IFreeGameHistory freeHistory { get; set; }

    protected void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.PLAY_ONE_FREE_GAME, playOneFreeGame);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ADD_RETRIGGER_TIMES, addRetriggerTimes);
    }

    protected virtual void initObjData()
    {
    }

    /// <summary>
    /// Starts the free game a second after the scene shows.
    /// </summary>
    protected IEnumerator delayStartFreeGameMathod()
    {
        yield return new WaitForSeconds(1f);
        dispatcher.Dispatch(GamesEvent.GameEvents.START_PLAY_FREE_GAME);
    }

    protected void playOneFreeGame()
    {
        rng.alreadyPlayFreeTimes++;
        timesText.text = rng.alreadyPlayFreeTimes.ToString();
    }

    /// <summary>
    /// Counts the shown maximum up to the selected one within a second; the tween ends in
    /// tweenOnCompleteCallBack.
    /// </summary>
    protected void addRetriggerTimes()
    {
        Hashtable args = new Hashtable();
        args.Add("from", int.Parse(maxTimesText.text));
        args.Add("to", rng.freeSpinTimes[rng.freeSpinTimeSelect]);
        args.Add("time", 1f);
        args.Add("onupdate", "tweenOnUpdateCallBack");
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("oncomplete", "tweenOnCompleteCallBack");
        iTween.ValueTo(view.gameObject, args);
    }

    protected void tweenOnUpdateCallBack(float x)
    {
        maxTimesText.text = ((int)x).ToString();
    }
}
