/*
 * Replays the win lines after a return to the base game. It restores the backed-up lines when
 * coming back from the free game or from a win-bearing gamble, then dispatches
 * START_SHOW_WIN_LINE. With no win, nothing is dispatched.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class CheckReturnBaseShowWinCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher{ get; set;}

	[Inject]
	public IGameState state {get; set;}

	[Inject]
	public IMathRNG rng {get; set;}

	public override void Execute ()
	{

		//免費退出播首獎連線
		if (rng.sumFreeWinAmount != 0 && state.lastScene == GamesEvent.GameScenes.FREE_GAME)
		{
			//backupwinLineDatas每連線線上Line資料，winLineDatas每連線圖標位置及獲得的FreeGame次數
			rng.winLineDatas = rng.backupwinLineDatas;
			// Showing starts again from the first restored line.
			rng.nowShowIndex = 0;
			dispatcher.Dispatch(ReelEvent.ReelEvents.START_SHOW_WIN_LINE);
        }
        //3 symbol氣泡遊戲退出播首獎連線
        else if (rng.sumGambleAmount != 0 && rng.winLineDatas[0].SymbolID == 1)
        {
            rng.winLineDatas = rng.backupwinLineDatas;
            // The check reads winLineDatas[0], so it needs at least one entry whenever
            // sumGambleAmount is nonzero.
            rng.backupwinLineDatas = null;
            rng.nowShowIndex = 0;
            dispatcher.Dispatch(ReelEvent.ReelEvents.START_SHOW_WIN_LINE);
        }
        else if (rng.sumWinAmount != 0)
		{
			dispatcher.Dispatch (ReelEvent.ReelEvents.START_SHOW_WIN_LINE);
		}
	}
}
