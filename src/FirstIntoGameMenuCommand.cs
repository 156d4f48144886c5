/*
 * Backs up the base history and the base-game RNG when the game menu is entered.
 * GameMenuChangeSetCommand restores the RNG from this backup.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class FirstIntoGameMenuCommand : EventCommand
{
	[Inject]
	public IBaseGameHistory baseHistory{ get; set; }

	[Inject]
	public IMathRNG rng{ get; set;}

	public override void Execute ()
	{
		baseHistory.backupData ();
		rng.menuBackupGameRNG = rng.baseGameRNG;
	}
}
