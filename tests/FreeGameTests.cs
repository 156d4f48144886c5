/*
 * These tests move a game into the free scene with ten spins, run engine frames and check the draw
 * camera, the spin counter, the complete board and the recorded event counts.
 */
using System.Collections.Generic;
using GameWebSocketServer;
using UnityEngine;
using Xunit;
using static GamesEvent;

/// <summary>Jobs 16 to 18: the draw camera, the free-spin counter and the free complete board.</summary>
public class FreeGameTests
{
	/// <summary>
	/// Two frames after CHANGE_FREE let the free scene take up the ten spins set before it.
	/// </summary>
	private static Game toFreeGame()
	{
		Game g = new Game();
		g.Get<IMathRNG>().freeSpinTimes = new[] { 10 };
		g.dispatcher.Dispatch(GameEvents.CHANGE_FREE);
		g.Run(0.1f);
		return g;
	}

	[Fact]
	public void DrawCameraPlaysItsIntroOrShowsTheHistorySize()
	{
		Game g = new Game();
		g.dispatcher.Dispatch(GameEvents.CHANGE_FREE_SELECT);
		g.Run(0.1f);
		Assert.True(Game.Part<Animation>("DrawCamera").isPlaying);
		Assert.Equal(3.58f, Game.Part<Camera>("DrawCamera").orthographicSize);

		g.dispatcher.Dispatch(GameEvents.CHANGE_FREE_SELECT);
		// The state is set after the dispatch and still decides the outcome, so the camera reads
		// it during the frames rather than at dispatch.
		g.Get<IGameState>().currentState = GameStates.HISTORY;
		g.Run(0.1f);
		Assert.False(Game.Part<Animation>("DrawCamera").isPlaying);
		Assert.Equal(4.26f, Game.Part<Camera>("DrawCamera").orthographicSize);
	}

	[Fact]
	public void FreeSpinCounterStartsAtZeroCountsAndRetriggers()
	{
		Game g = toFreeGame();
		IMathRNG rng = g.Get<IMathRNG>();
		Assert.Equal("0", Game.Text("FreeTimes", "times"));
		Assert.Equal("10", Game.Text("FreeTimes", "maxTimes"));
		g.Run(1f);
		Assert.Contains(GameEvents.START_PLAY_FREE_GAME, g.seen);
		g.dispatcher.Dispatch(GameEvents.PLAY_ONE_FREE_GAME);
		Assert.Equal("1", Game.Text("FreeTimes", "times"));

		// The new total is read from the changed array element and shows after 21 frames.
		rng.freeSpinTimes[0] = 15;
		g.dispatcher.Dispatch(GameEvents.ADD_RETRIGGER_TIMES);
		g.Run(1.05f);
		Assert.Equal("15", Game.Text("FreeTimes", "maxTimes"));
		Assert.Contains(GameEvents.ADD_RETRIGGER_TIMES_DONE, g.seen);
	}

	[Fact]
	public void CompleteBoardStartsTheFreeGameThenShowsTheTotalAndReturnsToBase()
	{
		Game g = toFreeGame();
		g.Run(1f);
		Assert.False(Game.Part<SpriteRenderer>("FreeCompleteBoard", "Start").enabled);
		Assert.Contains(GameEvents.CHANGE_AUTO_SWITCH, g.seen);

		IMathRNG rng = g.Get<IMathRNG>();
		List<WinLine> saved = new List<WinLine> { new WinLine { SymbolID = 3 } };
		rng.backupwinLineDatas = saved;
		rng.sumFreeWinAmount = 1234;
		g.dispatcher.Dispatch(GameEvents.FREE_GAME_COMPLETED);
		Assert.Equal("1,234", Game.Text("FreeCompleteBoard", "FreeGameWin"));
		Assert.True(Game.Part<SpriteRenderer>("FreeCompleteBoard", "Complete").enabled);
		g.Run(4.9f);
		Assert.Equal(0, g.Count(GameEvents.RETURN_TO_BASE_GAME));
		g.Run(0.2f);
		Assert.Equal(1, g.Count(GameEvents.RETURN_TO_BASE_GAME));
		g.Run(0.3f);
		Assert.Equal(GameScenes.BASE_GAME, g.Get<IGameState>().currentScene);
		// Two: the first arrival at the base game while the game was being built, and this return.
		Assert.Equal(2, g.Count(GameEvents.ON_BASE_GAME));
		Assert.Equal(1, g.Count(ReelEvent.ReelEvents.START_SHOW_WIN_LINE));
		Assert.Same(saved, rng.winLineDatas);

		g.Click("SpinButton");
		// The spin after the return is expected to change both values, with 9975 credits matching
		// 99.75 in cash.
		Assert.Equal(99.75, g.Get<IGameData>().cash);
		Assert.Equal(9975, g.Get<IGameData>().credit);
	}

	[Fact]
	public void AClickOnTheCompleteBoardReturnsAtOnceOnlyOnceTheWinIsShown()
	{
		Game g = toFreeGame();
		g.Run(1f);
		g.dispatcher.Dispatch(GameEvents.FREE_GAME_COMPLETED);
		g.Click("FreeCompleteBoard");
		// Before SHOW_WIN_DONE a click is ignored. Afterwards it returns at once, and the 5 s
		// timer adds no second return.
		Assert.Equal(0, g.Count(GameEvents.RETURN_TO_BASE_GAME));
		g.Get<IGameState>().currentState = GameStates.SHOW_WIN_DONE;
		g.Click("FreeCompleteBoard");
		Assert.Equal(1, g.Count(GameEvents.RETURN_TO_BASE_GAME));
		g.Run(5.1f);
		Assert.Equal(1, g.Count(GameEvents.RETURN_TO_BASE_GAME));
	}
}
