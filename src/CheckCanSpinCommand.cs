/*
 * Decides whether a spin request may start. In the base game it first turns to taking a pending
 * win. It then stops on cash over, on cash above the cent limit, or during hand pay, and next
 * serves one queued server lock. Only after all of these does it charge the bet and dispatch
 * CHANGE_CREDIT and SPIN. In the free game it dispatches SPIN without charging anything, and in
 * any other scene it does nothing.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using System;

public class CheckCanSpinCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher{ get; set;}

	[Inject]
	public IGameState state { get; set; }

	[Inject]
	public IGameData game{ get; set; }

	[Inject]
	public IMathRNG rng{ get; set; }

	[Inject]
	public IBaseGameHistory baseHistory{ get; set; }

	[Inject] 
	public IFreeGameHistory freeHistory{ get; set; }

	[Inject]
	public IPlatFormService plat { get; set;}

	[Inject]
	public IFunctionSetting functionSet{ get; set; }

	[Inject]
    public IRecoveryGameState recoveryState { get; set; }

    [Inject]
    public IBaseGameRecovery baseRecovery { get; set; }

    [Inject]
    public IWebSocket webSocket { get; set; }

    [Inject]
    public ISystemObj systemobj { get; set; }

    public override void Execute()
	{
        if (state.currentScene == GamesEvent.GameScenes.BASE_GAME)
		{
            // A pending win or gamble amount comes first: CHECK_TAKE_WIN is dispatched and no spin
            // starts.
            if (rng.sumWinAmount > 0 || rng.sumGambleAmount > 0)
            {
                dispatcher.Dispatch(GamesEvent.GameEvents.CHECK_TAKE_WIN);
            }
            else
            {
                // Returns with no event, unlike the credit check below, which dispatches
                // CAN_NOT_SPIN.
                if (state.currentState == GamesEvent.GameStates.CASH_OVER || game.cash > functionSet.MaxCentLimit)
                {
                    return;
                }

                if (state.currentState == GamesEvent.GameStates.HAND_PAY)
                {
                    return;
                }

                //判斷是否想鎖機
                if (state.machineWantLock)
                {
                    //讀取Server傳入的資料
                    IServerCommandData serverCommandData = (IServerCommandData)systemobj.serverLockCommands.Dequeue();

                    // One request is taken per attempt, and only SERVER_LOCK is acted on. Any
                    // other event type is used up with no action, and machineWantLock stays true.
                    switch (serverCommandData.eventType)
                    {
                        case GamesEvent.GameEvents.SERVER_LOCK:
                            state.machineWantLock = false;
                            state.machineLock = true;
                            dispatcher.Dispatch(GamesEvent.GameEvents.SERVER_LOCK);
                            webSocket.responseState(serverCommandData.webPageID, "Lock", true, "locked");
                            break;
                    }
                    // The spin is skipped whether or not the lock was applied.
                    return;
                }

                if (game.credit >= game.bet)
                {
                    //儲存spin前的credit
                    baseHistory.beforeCredit = Convert.ToUInt64(game.credit);
                    baseRecovery.beforeCredit = Convert.ToUInt64(game.credit);
                    recoveryState.needRecovery = false;

                    baseHistory.denom = game.denom;
                    // Cash is a money amount and bet is in credits; denom is rounded to 3 places
                    // and the result to 4. Example: cash 10.00, bet 25 and denom 0.01 give cash
                    // 9.75 and credit floor(9.75 / 0.01) = 975.
                    game.cash = Math.Round(game.cash - (game.bet * Math.Round(game.denom, 3)), 4);
                    game.credit = Convert.ToInt64(Math.Floor(Math.Round((game.cash / Math.Round(game.denom, 3)), 4)));
                    game.havePlayGamble = false;
                    rng.waitRNG = true;

                    dispatcher.Dispatch(GamesEvent.GameEvents.CHANGE_CREDIT);
                    dispatcher.Dispatch(GamesEvent.GameEvents.SPIN);
                }
                else
                {
                    dispatcher.Dispatch(GamesEvent.GameEvents.CAN_NOT_SPIN);
                }
            }
		}
		else if (state.currentScene == GamesEvent.GameScenes.FREE_GAME)
		{
            // Free spins skip the credit check and the bet charge, and hitAllReelStop is cleared
            // before SPIN.
            rng.hitAllReelStop = false;
            recoveryState.needRecovery = false;
            rng.waitRNG = true;
            dispatcher.Dispatch(GamesEvent.GameEvents.SPIN);
		}
	}
}
