/*
 * Each test builds a fresh game, sets values on the bound models, dispatches events or clicks
 * objects, then checks texts, renderers, cameras and recorded event counts. Run advances engine
 * frames of 0.05 s without waiting in real time, so timed behaviour is checked just before and
 * just after its deadline. The counts include events that the test dispatches itself.
 */
using System.Collections.Generic;
using GameWebSocketServer;
using UnityEngine;
using Xunit;
using static GamesEvent;

/// <summary>Jobs 6 to 8 and 10 to 15: the base scene's counters, buttons, lines and cameras.</summary>
public class BaseSceneTests
{
	/// <summary>
	/// Reads the win counter as a number with the thousands separators stripped, so "2,400" gives
	/// 2400.
	/// </summary>
	private static int shownWin()
	{
		return int.Parse(Game.Text("PlayerWin", "txt").Replace(",", ""));
	}

	[Fact]
	public void WinCounterRollsJumpsToTheEndClearsAndStops()
	{
		Game g = new Game();
		IMathRNG rng = g.Get<IMathRNG>();
		rng.sumWinAmount = 300;
		// A win of 300 rolls for 10 s. After 5 s the counter sits near half, 130 to 170. After
		// 10.1 s in all it shows 300, and SHOW_WIN_CREDIT_OVER has been sent once.
		g.dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
		g.Run(5f);
		Assert.InRange(shownWin(), 130, 170);
		g.Run(5.1f);
		Assert.Equal("300", Game.Text("PlayerWin", "txt"));
		Assert.Equal(1, g.Count(GameEvents.SHOW_WIN_CREDIT_OVER));

		rng.sumWinAmount = 1200;
		g.Get<IGameData>().havePlayGamble = true;
		rng.sumGambleAmount = 2400;
		// Once a gamble has been played, CANCEL_SHOW_WIN jumps to sumGambleAmount, 2400, not to
		// 1200. The count still being 1 after 60 s shows that the cancelled roll sends no second
		// SHOW_WIN_CREDIT_OVER.
		g.dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
		g.Run(1f);
		g.dispatcher.Dispatch(GameEvents.CANCEL_SHOW_WIN);
		Assert.Equal("2,400", Game.Text("PlayerWin", "txt"));
		g.Run(60f);
		Assert.Equal(1, g.Count(GameEvents.SHOW_WIN_CREDIT_OVER));

		g.dispatcher.Dispatch(GameEvents.TAKE_WIN);
		Assert.Equal("0", Game.Text("PlayerWin", "txt"));

		// The gamble values are still set, so this roll again heads for 2400, and LOCK must freeze
		// it part way, strictly between 0 and 2400.
		g.dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
		g.Run(1f);
		g.dispatcher.Dispatch(GameEvents.LOCK);
		int stopped = shownWin();
		g.Run(5f);
		Assert.Equal(stopped, shownWin());
		Assert.InRange(stopped, 1, 2399);
	}

	[Fact]
	public void RollingTimeFollowsTheWinAndIsCappedAt60()
	{
		RollWinTime rollTime = new RollWinTime();
		// A win of 300 gives 10 s and 3000 gives exactly the 60 s cap. For 12000 only a range is
		// asserted, so a value just under 60 also passes.
		Assert.Equal(10f, rollTime.getRollingTimeByWinAmount(300));
		Assert.Equal(0f, rollTime.getRollingTimeByWinAmount(0));
		Assert.Equal(60f, rollTime.getRollingTimeByWinAmount(3000));
		Assert.InRange(rollTime.getRollingTimeByWinAmount(12000), 59.9f, 60f);
	}

	[Fact]
	public void SavedWinLinesAreShownAgainOnReturn()
	{
		Game g = new Game();
		IMathRNG rng = g.Get<IMathRNG>();
		IGameState state = g.Get<IGameState>();
		List<WinLine> saved = new List<WinLine> { new WinLine { SymbolID = 3 } };
		rng.backupwinLineDatas = saved;
		rng.sumFreeWinAmount = 100;
		state.lastScene = GameScenes.FREE_GAME;
		// Returning from the free game with a free win restores the saved lines by reference and
		// moves to SHOW_ALL_WIN_LINES.
		g.dispatcher.Dispatch(GameEvents.ON_BASE_GAME);
		Assert.Same(saved, rng.winLineDatas);
		Assert.Equal(GameStates.SHOW_ALL_WIN_LINES, state.currentState);

		// Back from gamble with a line of symbol 1: the saved lines come back and the copy is dropped.
		rng.sumFreeWinAmount = 0;
		rng.sumGambleAmount = 40;
		rng.winLineDatas = new List<WinLine> { new WinLine { SymbolID = 1 } };
		rng.backupwinLineDatas = saved;
		g.dispatcher.Dispatch(GameEvents.ON_BASE_GAME);
		Assert.Same(saved, rng.winLineDatas);
		Assert.Null(rng.backupwinLineDatas);
		// There is one START_SHOW_WIN_LINE for each ON_BASE_GAME dispatched in this test.
		Assert.Equal(2, g.Count(ReelEvent.ReelEvents.START_SHOW_WIN_LINE));
	}

	[Fact]
	public void GambleButtonShowsOnlyWhenGambleIsAllowed()
	{
		Game g = new Game();
		IGameState state = g.Get<IGameState>();
		IGameData game = g.Get<IGameData>();
		IMathRNG rng = g.Get<IMathRNG>();
		SpriteRenderer button = Game.Part<SpriteRenderer>("GambleButton");
		BoxCollider2D collider = Game.Part<BoxCollider2D>("GambleButton");
		g.dispatcher.Dispatch(GameEvents.AFTER_TAKE_WIN_OVER);
		Assert.False(button.enabled || collider.enabled);

		state.currentState = GameStates.SHOW_WIN_DONE;
		rng.sumWinAmount = 100;
		game.havePlayGamble = true;
		// The next three dispatches each leave the button hidden. The first has a gamble already
		// played, the second a win of 50000 and the third a rolling reel. Only SHOW_WIN_LINE with
		// a win of 100 and no gamble played shows the button.
		g.dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
		Assert.False(button.enabled);
		game.havePlayGamble = false;
		rng.sumWinAmount = 50000;
		g.dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
		Assert.False(button.enabled);
		rng.sumWinAmount = 100;
		state.currentState = GameStates.REEL_ROLLING;
		g.dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
		Assert.False(button.enabled);
		state.currentState = GameStates.SHOW_WIN_LINE;
		g.dispatcher.Dispatch(GameEvents.START_LISTENER_SHOW_WIN_DONE);
		Assert.True(button.enabled && collider.enabled);

		g.Click("GambleButton");
		Assert.Contains(IOButtonEvent.InputButtonEvents.StopFifthReel, g.seen);
	}

	[Fact]
	public void MenuButtonOpensTheMenuOnlyInTheBaseGame()
	{
		Game g = new Game();
		g.Click("MenuButton");
		Assert.Contains(MenuEvents.OPEN_MENU, g.seen);
		Assert.Contains(IOButtonEvent.InputButtonEvents.DemoOn, g.seen);
		g.Get<IGameState>().currentScene = GameScenes.GAMBLE;
		g.Click("MenuButton");
		// In the gamble scene DemoOn is still sent, making 2, but the menu does not open again.
		Assert.Equal(1, g.Count(MenuEvents.OPEN_MENU));
		Assert.Equal(2, g.Count(IOButtonEvent.InputButtonEvents.DemoOn));
	}

	[Fact]
	public void ExitButtonsQuit()
	{
		Game g = new Game();
		g.Click("ExitGameButton");
		Assert.True(Engine.quit);
		Engine.quit = false;
		new GameObject("ErrorExit").AddComponent<ErrorExitGameButtonView>();
		g.Click("ErrorExit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void BetVersionAndMessageLines()
	{
		Game g = new Game();
		IGameData game = g.Get<IGameData>();
		Assert.Equal("1", Game.Text("LineAndBet", "BetNum"));
		Assert.Equal("V11", Game.Text("VersionMsg"));
		game.betList = new[] { 2500 };
		g.dispatcher.Dispatch(GameEvents.CHANGE_BET);
		Assert.Equal("2,500", Game.Text("LineAndBet", "BetNum"));
		Assert.Equal("Play 25 points X 2500", Game.Text("RightMsg"));
		g.dispatcher.Dispatch(GameEvents.NOT_WIN);
		Assert.Equal("Game End", Game.Text("RightMsg"));
		game.language = "tw";
		g.dispatcher.Dispatch(GameEvents.CHANGE_BET);
		Assert.Equal("玩25分 X 2500", Game.Text("RightMsg"));
		g.Get<IGameState>().currentScene = GameScenes.FREE_GAME;
		g.dispatcher.Dispatch(GameEvents.TAKE_WIN);
		Assert.Equal("", Game.Text("RightMsg"));
	}

	[Fact]
	public void LogoPagesTurnAndTheMusicGoesFromARandomClipToTheMainTrack()
	{
		Game g = new Game();
		SpriteRenderer logo = Game.Part<SpriteRenderer>("Logo");
		AudioSource music = Game.Part<AudioSource>("Logo");
		Assert.Equal("logo_0", logo.sprite.name);
		Assert.StartsWith("Music/basegame/basegame_background_", music.clip.name);
		Assert.False(music.loop);
		// Run(1f) is 20 frames, and by then the random clip has given way to the looping main
		// track. By 5.1 s in all the logo has turned to its second page.
		g.Run(1f);
		Assert.Equal("Music/basegame/Background", music.clip.name);
		Assert.True(music.loop && music.isPlaying);
		g.Run(4.1f);
		Assert.Equal("logo_1", logo.sprite.name);
	}

	[Fact]
	public void LockedReelShowsItsOverlaysOnSpinUntilTheLinesFlicker()
	{
		Game g = new Game();
		g.Get<IReelData>().reelLocked[2] = true;
		SpriteRenderer locked = Game.Part<SpriteRenderer>("reel2", "w1");
		SpriteRenderer free = Game.Part<SpriteRenderer>("reel1", "w1");
		Assert.False(locked.enabled);
		// Only the locked reel, index 2, shows its w1 overlay on SPIN, and the first line flicker
		// hides it again.
		g.dispatcher.Dispatch(GameEvents.SPIN);
		Assert.True(locked.enabled);
		Assert.False(free.enabled);
		g.dispatcher.Dispatch(LineEvent.LineEvents.FLICKER_ONE_TIME);
		Assert.False(locked.enabled);
	}

	[Fact]
	public void DenomCameraShowsAndReturnsToBaseAfterFiveSeconds()
	{
		Game g = new Game();
		Camera camera = Game.Part<Camera>("DenomCamera");
		camera.enabled = false;
		g.dispatcher.Dispatch(GameEvents.CHANGE_TO_DENOM);
		Assert.True(camera.enabled);
		Assert.Equal(GameStates.DENOM, g.Get<IGameState>().currentState);
		// After 98 frames, at 4.9 s, there is no CHANGE_DENOM yet. Four more frames bring the
		// first one by 5.1 s.
		g.Run(4.9f);
		Assert.Equal(0, g.Count(GameEvents.CHANGE_DENOM));
		g.Run(0.2f);
		Assert.False(camera.enabled);
		Assert.Equal(1, g.Count(GameEvents.CHANGE_DENOM));

		// Closed by another CHANGE_DENOM first: no second one.
		g.dispatcher.Dispatch(GameEvents.CHANGE_TO_DENOM);
		g.dispatcher.Dispatch(GameEvents.CHANGE_DENOM);
		g.Run(5.1f);
		// The count of two is the timed CHANGE_DENOM above plus the one dispatched by hand. The
		// timer of the second opening adds none.
		Assert.Equal(2, g.Count(GameEvents.CHANGE_DENOM));
	}
}
