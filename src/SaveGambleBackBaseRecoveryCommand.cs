/*
 * Settles a gamble that returns to the base game. It records the win meters, and a positive gamble
 * sum can replace the base win. It then computes the new credit and cash, saves the recovery
 * record and flow state, and writes a history entry. game.credit and game.cash stay unchanged.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using strange.extensions.context.api;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

public class SaveGambleBackBaseRecoveryCommand : EventCommand
{
	[Inject( ContextKeys.CONTEXT_DISPATCHER )]
	public IEventDispatcher dispatcher{ get; set;}

	[Inject]
	public IGameData game{get;set;}

	[Inject]
	public IMathRNG rng{get;set;}

	[Inject]
	public IBaseGameHistory baseHistory{get;set;}

	[Inject]
	public IRecoveryGameState recoveryState{get;set;}

	[Inject]
	public IBaseGameRecovery baseRecovery{get;set;}

	[Inject]
	public IPlatFormService plat{get;set;}

	[Inject]
	public IMathStrips strips{get;set;}

	[Inject]
	public IFunctionSetting funData{ get; set; }

	private long credit;
	private double cash;

	public override void Execute()
	{
		// Cash value is the win times denom rounded to 3 places, then rounded to 4. A win of 50 at
		// denom 0.01 gives 0.5.
		plat.saveMetersByFieldName( Math.Round( rng.sumWinAmount * Math.Round(game.denom, 3), 4 ), "WinCredit" );
		plat.saveMetersByFieldName( 1, "WinTimes" );
		// The gamble sum replaces sumWinAmount only when gambleTimesLimit is below
		// gambleMaxTimesLimit and that sum is positive.
		if( game.gambleTimesLimit < game.gambleMaxTimesLimit && rng.sumGambleAmount > 0 )
		{
			rng.sumWinAmount       = rng.sumGambleAmount;
			baseHistory.credit     = Convert.ToUInt64(Math.Round(game.credit + rng.sumWinAmount, 4));
			baseHistory.win        = Convert.ToUInt32(rng.sumWinAmount);
			plat.saveMetersByFieldName( Math.Round( rng.sumWinAmount * Math.Round(game.denom, 3), 4 ), "GamebleWinCredit" );
			plat.saveMetersByFieldName( 1, "GambleWinTimes" );
		}

		// A credit of 1000 plus a win of 50 gives 1050.
		credit = Convert.ToInt64(Math.Round(game.credit + rng.sumWinAmount, 4));
		cash   = Math.Round(game.cash + rng.sumWinAmount * Math.Round(game.denom, 3), 4);

		baseRecovery.addCredit   = baseHistory.addCredit;
		baseRecovery.washCredit  = baseHistory.washCredit;
		baseRecovery.betIndex    = game.betIndex;
		baseRecovery.line        = game.lineIndex;
		baseRecovery.credit      = Convert.ToUInt64(credit);
		baseRecovery.cash        = cash;
		baseRecovery.denomIndex  = game.denomIndex;
		baseRecovery.language    = game.language.ToCharArray();
		baseRecovery.rng         = rng.baseGameRNG;
		plat.saveBaseGameRecoveryData( baseRecovery );

		recoveryState.needRecovery = true;
		plat.updateCurrentGameFlowState( recoveryState );
		recoveryState.needRecovery = false;

		// The format yields exactly 20 characters, so ToCharArray(0, 20) takes all of it. A
		// shorter format would throw ArgumentOutOfRangeException.
		baseHistory.time = DateTime.Now.ToString("yyyy/MM/dd  HH:mm:ss").ToCharArray(0, 20);
		baseHistory.denom = game.denom;
		baseHistory.bet = Convert.ToUInt32(game.bet);
		baseHistory.line = game.lineIndex;
		baseHistory.rng = rng.baseGameRNG;
		plat.saveBaseHistory( baseHistory );

		// These are cleared only after both records are saved, so the next round starts from zero.
		baseHistory.addCredit = baseRecovery.addCredit = 0;
		baseHistory.washCredit = baseRecovery.washCredit = 0;
		game.haveInGambleAndSaveHistory = true;
	}
}
