/*
 * Saves free-game progress for recovery. Execute copies the accumulated win, retrigger base, RNG
 * result, selected spin count and spins played into the recovery record, persists it, and then
 * sends the flow state with needRecovery raised.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using strange.extensions.context.api;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class SaveFreeRecoveryCommand : EventCommand
{
	[Inject( ContextKeys.CONTEXT_DISPATCHER )]
	public IEventDispatcher dispatcher{ get; set;}

	[Inject]
	public IGameData game{get;set;}

	[Inject]
	public IMathRNG rng{get;set;}

	[Inject]
	public IRecoveryGameState recoveryState{get;set;}

	[Inject]
	public IFreeGameRecovery freeRecovery{get;set;}

	[Inject]
	public IPlatFormService plat{get;set;}

	public override void Execute()
	{
		// Convert.ToUInt32 throws OverflowException if the sum is negative or above
		// UInt32.MaxValue.
		freeRecovery.win = Convert.ToUInt32(rng.sumFreeWinAmount);
		freeRecovery.retriggerBase = (Byte)rng.retriggerBase;
		freeRecovery.rng = rng.baseGameRNG;
		// The spin count comes from the option chosen by freeSpinTimeSelect. The unchecked byte
		// cast keeps only the low 8 bits.
		freeRecovery.freeMaxTimes = (Byte)rng.freeSpinTimes[rng.freeSpinTimeSelect];
		freeRecovery.freeCurrentTimes = rng.alreadyPlayFreeTimes;

		plat.saveFreeGameRecoveryData( freeRecovery );

		// needRecovery is true only for this update call and is cleared afterwards, so the shared
		// injected object is left false.
		recoveryState.needRecovery = true;
		plat.updateCurrentGameFlowState( recoveryState );
		recoveryState.needRecovery = false;
	}
}
