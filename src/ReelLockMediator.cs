/*
 * Shows lock overlays for one reel: a column of child sprites that appear on SPIN when that reel
 * is locked and hide again on any of the three flicker events. The reel index comes from the
 * view's name and selects the entry in reelData.reelLocked.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class ReelLockMediator : CommonMediator
{
    protected int reelNum;
    protected SpriteRenderer[] symbols;

    //Dll Injection
    [Inject]
    public ReelLockView view { get; set; }

    [Inject]
    public IReelData reelData { get; set; }

    [Inject]
    public IMathStrips strips { get; set; }

    //Interface Methods
    public override void OnRegister()
    {
        // The fifth character of the view's name is the reel index, so a view named reel3 reads
        // reel 3; only single digits fit.
        reelNum = int.Parse(view.name.Substring(4, 1));
        // There is one sprite per visible row, the children w0 to w{reelYCount-1}, and all of them
        // stay hidden until a locked spin.
        symbols = new SpriteRenderer[strips.reelYCount];

        for (byte count = 0; count < symbols.Length; count++)
        {
            symbols[count] = view.transform.FindChild("w" + count).GetComponent<SpriteRenderer>();
            symbols[count].enabled = false;
        }

        initObjData();
        Listen(true);
    }

    public override void OnRemove()
    {
        Listen(false);
    }

    //Mine Methods

    protected void Listen(bool IsListen)
    {
        view.dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.ON_DESTROY, OnRemove);
        // SPIN shows the overlays; any flicker event hides them.
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.SPIN, reelGoLock);
        dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_ALL_THE_TIME, reelLockHiden);
        dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_ONE_TIME, reelLockHiden);
        dispatcher.UpdateListener(IsListen, LineEvent.LineEvents.FLICKER_THREE_TIME, reelLockHiden);
        dispatcher.UpdateListener(IsListen, GamesEvent.GameEvents.LOCK, locked);
    }

    protected void reelGoLock()
    {
        if (reelData.reelLocked[reelNum])
        {
            for (byte count = 0; count < symbols.Length; count++)
            {
                symbols[count].enabled = true;
            }
        }
    }

    protected void reelLockHiden()
    {
        // Hiding checks the lock flag again, so the sprites of an unlocked reel are left as they
        // are.
        if (reelData.reelLocked[reelNum])
        {
            for (byte count = 0; count < symbols.Length; count++)
            {
                symbols[count].enabled = false;
            }
        }
    }

    protected void locked()
    {
    }

    protected void initObjData()
    {

    }
}
