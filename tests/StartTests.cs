/*
 * Covers the start of a session through a fully built Game: login settings, spin checks, state and
 * scene changes, scene loading and help. A default Game reaches the base game with credit 10000,
 * denom 0.01 and bet 25, and the tests work from those numbers. g.seen holds the dispatched events
 * and g.Count counts them. Click presses a named scene object, and Run advances time so loads and
 * delays can finish.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static GamesEvent;

/// <summary>Jobs 1 to 5 and 9: the start, the spin, the game state, scene switches and help.</summary>
public class StartTests
{
	[Fact]
	public void LoginSetsTheSettingsAndTheBaseGameStarts()
	{
		Game g = new Game();
		IGameData game = g.Get<IGameData>();
		// Cash 100.0 is the credit of 10000 at denom 0.01.
		Assert.Equal(100.0, game.cash);
		Assert.Equal(10000, game.credit);
		Assert.Equal(25, game.bet);
		Assert.Equal(0.01, game.denom);
		Assert.Equal(50000UL, game.gambleWinLimit);
		Assert.Equal(5, game.gambleMaxTimesLimit);
		Assert.Equal(100000, g.Get<IFunctionSetting>().MaxCentLimit);
		Assert.Equal("Grand", g.Get<IJPPoolsData>().PoolName[0]);
		Assert.Equal(5, g.Get<IMathStrips>().freeGameStripList.Count);
		Assert.Contains(GameEvents.INIT_DONE, g.seen);
		Assert.Equal(GameScenes.BASE_GAME, g.Get<IGameState>().currentScene);
		Assert.NotNull(GameObject.Find("SpinButton").GetComponent<SpinButtonMediator>());
		Assert.Equal("V11", Game.Text("VersionMsg"));
	}

	[Fact]
	public void AWrongPasswordEndsOfflineWithTheServersErrCode()
	{
		// The server refuses the bad password, so its error code LoginFail is kept and bundle
		// loading never starts.
		Game g = new Game(password: "bad", toBase: false);
		ISystemObj systemobj = g.Get<ISystemObj>();
		Game.Pump(() => systemobj.websocketOffLine);
		Assert.Equal("LoginFail", systemobj.websocketOffLineErrorCode);
		Assert.DoesNotContain(GameEvents.GET_BUNDLE, g.seen);
	}

	[Fact]
	public void SpinTakesTheBetAndBringsTheServersReels()
	{
		Game g = new Game();
		IGameData game = g.Get<IGameData>();
		IMathRNG rng = g.Get<IMathRNG>();
		g.Click("SpinButton");
		// The spin takes the 25-credit bet: 10000 − 25 = 9975, or 99.75 in cash.
		Assert.Equal(99.75, game.cash);
		Assert.Equal(9975, game.credit);
		Assert.Contains(GameEvents.CHANGE_CREDIT, g.seen);
		Assert.Equal(GameStates.REEL_ROLLING, g.Get<IGameState>().currentState);
		Assert.Equal("Play 25 points X 1", Game.Text("RightMsg"));
		g.WaitFor(ReelEvent.ReelEvents.GET_REEL_RNG);
		Assert.Equal(5, rng.baseGameRNG.Length);
		Assert.False(rng.waitRNG);

		// LineAndBet also starts a spin here and takes another 25 credits (99.5 cash). The wait is
		// for the second reel answer.
		g.Click("LineAndBet");
		g.WaitFor(ReelEvent.ReelEvents.GET_REEL_RNG, 2);
		Assert.Equal(99.5, game.cash);
	}

	[Fact]
	public void SpinIsRefusedByCreditPendingWinOrCashLimitAndFreeInTheFreeGame()
	{
		Game g = new Game();
		IGameData game = g.Get<IGameData>();
		IMathRNG rng = g.Get<IMathRNG>();
		IGameState state = g.Get<IGameState>();
		IFunctionSetting functionSet = g.Get<IFunctionSetting>();

		// A credit of 10 is below the bet of 25, so the spin is refused.
		game.credit = 10;
		g.Click("SpinButton");
		Assert.Contains(GameEvents.CAN_NOT_SPIN, g.seen);

		game.credit = 10000;
		// A pending win of 50 sends the spin to CHECK_TAKE_WIN instead.
		rng.sumWinAmount = 50;
		g.Click("SpinButton");
		Assert.Contains(GameEvents.CHECK_TAKE_WIN, g.seen);

		rng.sumWinAmount = 0;
		// A cash limit of 50 against the current balance stops the spin after CHECK_SPIN without
		// raising CAN_NOT_SPIN or taking the bet.
		functionSet.MaxCentLimit = 50;
		g.seen.Clear();
		g.Click("SpinButton");
		Assert.Contains(GameEvents.CHECK_SPIN, g.seen);
		Assert.DoesNotContain(GameEvents.CAN_NOT_SPIN, g.seen);
		Assert.DoesNotContain(GameEvents.SPIN, g.seen);
		Assert.Equal(100.0, game.cash);

		// In the free game the spin goes ahead even with that low limit still set, and it takes no
		// bet, so cash stays 100.
		state.currentScene = GameScenes.FREE_GAME;
		g.Click("SpinButton");
		Assert.Contains(GameEvents.SPIN, g.seen);
		Assert.Equal(100.0, game.cash);
		Assert.True(rng.waitRNG);
		Assert.Equal(GameStates.REEL_ROLLING, state.currentState);
	}

	[Fact]
	public void EventsSetTheStateAndSceneTheirCaseGives()
	{
		Game g = new Game();
		IGameState state = g.Get<IGameState>();
		// JACKPOT survives the switch to the gamble scene, because that event changes only the
		// scene.
		g.dispatcher.Dispatch(GameEvents.SHOW_HIT_JP);
		Assert.Equal(GameStates.JACKPOT, state.currentState);
		g.dispatcher.Dispatch(SystemEvent.SystemEvents.BACK_GAMBLE_SCENE);
		Assert.Equal(GameScenes.GAMBLE, state.currentScene);
		Assert.Equal(GameStates.JACKPOT, state.currentState);

		// Closing a hand pay returns the game to idle and releases a pressed attendant key.
		state.AttendantKeyOutState = AttendantKeyOutState.PRESSED;
		g.dispatcher.Dispatch(GameEvents.HAND_PAY_CLOSE);
		Assert.Equal(GameStates.GAME_IDLE, state.currentState);
		Assert.Equal(AttendantKeyOutState.RELEASED, state.AttendantKeyOutState);

		// The string argument picks the outcome: "True" leads to showing win lines, and "false"
		// below leads back to idle.
		g.dispatcher.Dispatch(GameEvents.FREE_FROM_FREE_SELECT, "True");
		Assert.Equal(GameStates.WAIT_SHOW_WIN_LINE, state.currentState);
		Assert.Equal(GameScenes.BASE_GAME, state.currentScene);
		g.dispatcher.Dispatch(GameEvents.INDEX_SELECT_FROM_FREE_SELECT, "false");
		Assert.Equal(GameStates.GAME_IDLE, state.currentState);

		g.dispatcher.Dispatch(ReelEvent.ReelEvents.SHOW_FREE_WIN_DONE);
		Assert.Equal(GameStates.SHOW_WIN_DONE, state.currentState);
		// CAN_NOT_SPIN has START_SHOW_WIN_LINE's value but is no label of the switch.
		g.dispatcher.Dispatch(GameEvents.CAN_NOT_SPIN);
		Assert.Equal(GameStates.SHOW_WIN_DONE, state.currentState);
	}

	[Fact]
	public void SceneSwitchLoadsEachBundleOnceAndTheScene()
	{
		Game g = new Game();
		IGameObj objs = g.Get<IGameObj>();
		IGameState state = g.Get<IGameState>();
		// The base bundle is kept during the gamble, so returning reuses the same object instead
		// of loading it again.
		AssetBundle baseBundle = objs.baseGameBundle;
		g.dispatcher.Dispatch(GameEvents.CHANGE_TO_GAMBLE);
		Assert.Equal(GameScenes.BASE_GAME, state.lastScene);
		Assert.Equal(GameScenes.GAMBLE, state.currentScene);
		Assert.NotNull(objs.gambleBundle);
		// The scene load completes only once time runs, so scene objects are checked after Run.
		g.Run(0.1f);
		Assert.Null(GameObject.Find("SpinButton"));
		Assert.NotNull(GameObject.Find("PlayerWin"));

		g.dispatcher.Dispatch(GameEvents.RETURN_TO_BASE_GAME_FROM_GAMBLE);
		Assert.Equal(GameScenes.GAMBLE, state.lastScene);
		Assert.Same(baseBundle, objs.baseGameBundle);
		g.Run(0.1f);
		Assert.NotNull(GameObject.Find("SpinButton"));
	}

	[Fact]
	public void SceneIsReadyOnlyOnceItsObjectsReportIn()
	{
		Game g = new Game();
		g.Get<IMathRNG>().freeSpinTimes = new[] { 10 };
		// ON_FREE_GAME is raised only after the free scene's objects load and report, which needs
		// run time.
		g.dispatcher.Dispatch(GameEvents.CHANGE_FREE);
		Assert.Equal(0, g.Count(GameEvents.ON_FREE_GAME));
		g.Run(0.3f);
		Assert.Equal(1, g.Count(GameEvents.ON_FREE_GAME));

		// Back to base: the flags of the objects that reported before the load count no more.
		g.dispatcher.Dispatch(GameEvents.RETURN_TO_BASE_GAME_FROM_GAMBLE);
		Assert.False(g.Get<IGameObj>().baseGameCheck());
		g.Run(0.3f);
		// The count is 2 because the initial start already raised one ON_BASE_GAME.
		Assert.Equal(2, g.Count(GameEvents.ON_BASE_GAME));
	}

	[Fact]
	public void HelpMakesOneHelpObjectAndReachesHelp()
	{
		Game g = new Game();
		// The click plays the button sound and creates the Help object at once. The HELP state
		// follows after 0.6 s of run time.
		g.Click("HelpButton");
		GameObject help = GameObject.Find("Help");
		Assert.NotNull(help);
		Assert.True(Game.Part<AudioSource>("HelpButton").isPlaying);
		g.Run(0.6f);
		Assert.Equal(GameStates.HELP, g.Get<IGameState>().currentState);

		g.Click("HelpButton");
		// A count of 2 shows that the second click raises CREATE_HELP again. After the one found
		// Help object is destroyed, none is left by that name.
		Assert.Equal(2, g.Count(GameEvents.CREATE_HELP));
		Object.Destroy(help);
		Assert.Null(GameObject.Find("Help"));
	}
}
