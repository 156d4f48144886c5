/*
 * Saves gamble progress for recovery: the drawn cards, the chosen colour, the limit, the win and
 * the result. It then sends the flow state as it stands, without raising needRecovery.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using strange.extensions.context.api;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class SaveGambleRecoveryCommand : EventCommand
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
	public IGambleRecovery gambleRecovery{get;set;}

	[Inject]
	public IPlatFormService plat{get;set;}

	public override void Execute()
	{
		// There are always 10 slots. The first pokerHistory.Count slots get cards and the rest get
		// 255. Cards beyond the tenth are dropped.
		gambleRecovery.cardHistory = new byte[10];
		for( byte i=0 ; i<gambleRecovery.cardHistory.Length ; ++i )
		{
			if( i < rng.pokerHistory.Count ) gambleRecovery.cardHistory[i] = (byte)rng.pokerHistory[i];
			else                             gambleRecovery.cardHistory[i] = 255;
		}
		// gambleState is read from the record itself. When it is 0, cardColor keeps whatever value
		// it held before.
		if( gambleRecovery.gambleState != 0 )
		{
			gambleRecovery.cardColor = (byte)rng.gamblePokerColor[0];
		}
		gambleRecovery.gambleTimeLimit = game.gambleTimesLimit;
		// This throws OverflowException for a negative sum or one above UInt32.MaxValue.
		gambleRecovery.gambleWin = Convert.ToUInt32(rng.sumGambleAmount);
		gambleRecovery.gambleResult = rng.gambleResult;
		gambleRecovery.playerSelectColorIsBlack = rng.gambleSelectIsBlack;
		
		plat.saveGambleRecoveryData( gambleRecovery );
		plat.updateCurrentGameFlowState( recoveryState );
	}
}
