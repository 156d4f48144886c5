/*
 * Saves the free-spin selection options for recovery, then sends the flow state.
 */
using UnityEngine;
using UnityEngine.UI;

using strange.extensions.context.api;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class SaveSelectRecoveryCommand : EventCommand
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
	public IFreeSelectRecovery selectRecovery{get;set;}

	[Inject]
	public IPlatFormService plat{get;set;}

	public override void Execute()
	{
		selectRecovery.times = rng.freeSpinTimes;
		plat.saveSelectRecoveryData ( selectRecovery );
		// Unlike the free and base saves, this does not raise needRecovery around the update.
		plat.updateCurrentGameFlowState ( recoveryState );
	}
}
