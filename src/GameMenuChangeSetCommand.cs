/*
 * Applies the menu settings on return. It refreshes the gamble limits and rebuilds the bet list
 * when the maximum bet multiple has changed. It moves to the first enabled denom if the current
 * one is disabled, then resets the history and restores the RNG saved by FirstIntoGameMenuCommand.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using System;

public class GameMenuChangeSetCommand : EventCommand
{
	[Inject]
	public IPlatFormService plat { get; set;}

	[Inject]
	public IFunctionSetting functionSet{ get; set; }

	[Inject]
	public IGameData game{ get; set; }

	[Inject]
	public IBaseGameHistory baseHistory{ get; set; }

	[Inject]
	public IMathRNG rng{ get; set;}

	public override void Execute ()
	{
		game.gambleMaxTimesLimit = (byte)plat.GetDoubleUpTimesLimit(false);

		if (game.betList.Length != plat.GetMaxBetMultipleLimit(false))
		{
			byte maxBetMultiple = (byte)plat.GetMaxBetMultipleLimit(false);
			game.betList = new int[maxBetMultiple];

			// Example: a limit of 5 gives betList {1,2,3,4,5}. A betIndex of 7 is then clamped to
			// 4, so bet becomes 5 × line.
			for (byte i = 0; i < maxBetMultiple; i++)
			{
				game.betList[i] = i + 1;
			}
			if (game.betIndex >= game.betList.Length)
			{
				game.betIndex = (byte)(game.betList.Length - 1);
			}
			game.bet = game.betList[game.betIndex] * game.line;
		}

		// If no denom is enabled at all, denomIndex and denom keep their old values.
		if(!functionSet.DenomSelection[game.denomIndex])
		{
			for(int i = 0; i < functionSet.Denom.Length; i++)
			{
				if(functionSet.DenomSelection[i])
				{
					game.denomIndex = (byte)i;
					game.denom = functionSet.Denom[game.denomIndex];
					break;
				}
			}
		}

		// Taken from the denom chosen above. Example: limit 500 with denom 0.05 gives 10000.
		game.gambleWinLimit = Convert.ToUInt64 (functionSet.MaxDoubleUpCentLimit / Math.Round (game.denom, 3));

		baseHistory.resetData ();
		rng.baseGameRNG = rng.menuBackupGameRNG;
	}
}
