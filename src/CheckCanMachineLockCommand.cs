using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Queues the server's lock request and marks that the machine wants a lock. CheckCanSpinCommand
/// applies it on the next base-game spin attempt that has no pending win.
/// </summary>
public class CheckCanMachineLockCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher{ get; set;}

	[Inject]
	public IGameState state { get; set; }
	[Inject]
	public ISystemObj systemobj { get; set; }
	[Inject]
	public IWebSocket webSocket { get; set; }

	public override void Execute ()
	{
		systemobj.serverLockCommands.Enqueue (evt.data);
		state.machineWantLock = true;
	}
}
