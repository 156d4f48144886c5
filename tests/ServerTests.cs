/*
 * Exercises the game's server-facing parts: demo selection, queued server locks, math requests
 * answered over the socket, server pushes, connection loss and the player tracking client. Answers
 * and pushes arrive asynchronously, so tests wait on an event with g.WaitFor or on a condition
 * with Game.Pump before asserting. The last test runs its own WebSocketSharp server on a free port
 * and checks what the client sends to it.
 */
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;
using Xunit;
using GameServerStandIn;
using static GamesEvent;

/// <summary>Jobs 21 to 26: demo select, server lock, math requests, server pushes, connection loss, player tracking.</summary>
public class ServerTests
{
	[Fact]
	public void DemoSelectTurnsDemoModeOnAndSpinsWhenIdle()
	{
		Game g = new Game();
		IMathService math = g.Get<IMathService>();
		// The first demo click turns demo mode on and starts one spin. The second click only
		// reaches CHECK_SPIN.
		g.dispatcher.Dispatch(ButtonEvent.ButtonEvents.DEMO_BTN_CLICK, "bigwin");
		Assert.True(math.demoModeOn);
		Assert.Equal("bigwin", math.demoModeType);
		Assert.Equal(1, g.Count(GameEvents.SPIN));
		g.dispatcher.Dispatch(ButtonEvent.ButtonEvents.DEMO_BTN_CLICK, "free");
		Assert.Equal(1, g.Count(GameEvents.CHECK_SPIN));
	}

	[Fact]
	public void ServerLockIsQueuedAndAppliedOnTheNextSpinWithoutAPendingWin()
	{
		Game g = new Game();
		IGameState state = g.Get<IGameState>();
		IMathRNG rng = g.Get<IMathRNG>();
		// The lock command is kept in serverLockCommands instead of acting at once.
		g.dispatcher.Dispatch(SystemEvent.SystemEvents.LOCK_MACHINE, new ServerCommandData { eventType = GameEvents.SERVER_LOCK, webPageID = 1 });
		Assert.Equal(1, g.Get<ISystemObj>().serverLockCommands.Count());
		// A pending win of 10 holds the lock back on the first spin. With the win at 0, the next
		// spin applies it. Neither spin takes the bet, so cash is still 100.
		rng.sumWinAmount = 10;
		g.Click("SpinButton");
		Assert.Equal(0, g.Count(GameEvents.SERVER_LOCK));
		rng.sumWinAmount = 0;
		g.Click("SpinButton");
		Assert.Equal(1, g.Count(GameEvents.SERVER_LOCK));
		Assert.Equal(GameStates.LOCK, state.currentState);
		Assert.True(state.machineLock && !state.machineWantLock);
		Assert.Equal(100.0, g.Get<IGameData>().cash);
	}

	[Fact]
	public void MathRequestsBringTheServersAnswersIntoRng()
	{
		Game g = new Game();
		IMathService math = g.Get<IMathService>();
		IMathRNG rng = g.Get<IMathRNG>();
		math.GetFreeSpinTimes();
		// Each request is answered asynchronously, so the test waits for the draw event that
		// follows the answer before reading rng.
		g.WaitFor(DrawEvents.SHOW_COIN_SELECTED);
		Assert.Equal(5, rng.freeSpinTimes.Length);
		Assert.InRange(rng.freeSpinTimes[0], 5, 20);
		// retriggerBase is expected to match the first free-spin count.
		Assert.Equal(rng.freeSpinTimes[0], rng.retriggerBase);

		math.GetFreeSpinMultipliers();
		g.WaitFor(DrawEvents.SHOW_INGOT_SELECTED);
		Assert.InRange(rng.freeGameMultipliers[0], 1U, 5U);

		math.getGambleResult(true);
		g.WaitFor(GameEvents.ON_GET_GAMBLE_WIN_RESULT);
		Assert.True(rng.gambleSelectIsBlack);
		// The card's colour is (card / 13) % 2, and an even value wins for a black pick. For
		// example, card 14 gives 1, which is a loss.
		Assert.Equal(rng.gamblePokerColor[0] / 13 % 2 == 0, rng.gambleResult);

		// getRecoveryReelRNG is expected to return the live baseGameRNG array itself and to reset
		// nowShowIndex to 0.
		rng.nowShowIndex = 3;
		Assert.Same(rng.baseGameRNG, math.getRecoveryReelRNG());
		Assert.Equal(0, rng.nowShowIndex);
	}

	[Fact]
	public void ServerPushesReachTheJackpotPoolsQueuesAndLog()
	{
		Game g = new Game();
		IJPPoolsData pools = g.Get<IJPPoolsData>();
		decimal grand = pools.PoolAmt[0];
		GameServer.Push("jackpot");
		g.WaitFor(GameEvents.ON_GET_JP_POOL);
		Assert.True(pools.PoolAmt[0] > grand);
		GameServer.Push("hit");
		g.WaitFor(GameEvents.ON_GET_HIT_JP);
		Assert.Equal(1, pools.hitJPQueue.Count());
		GameServer.Push("brocast");
		g.WaitFor(GameEvents.ON_GET_JP_BROCAST);
		Assert.Equal(1, pools.brocastJPQueue.Count());

		// Console output is redirected so the info push can be found in the log text. The finally
		// block restores the previous writer even if the wait fails.
		TextWriter console = System.Console.Out;
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		try
		{
			GameServer.Push("info doors open");
			Game.Pump(() => log.ToString().Contains("ServerRequestInfoMsg:doors open"));
		}
		finally
		{
			System.Console.SetOut(console);
		}
	}

	[Fact]
	public void NoServerEndsOffline()
	{
		// Nothing listens on the free port, so the connection fails and the offline error code is
		// expected to start with Link On.
		Game g = new Game(serverAddress: "ws://127.0.0.1:" + Game.FreePort(), toBase: false);
		ISystemObj systemobj = g.Get<ISystemObj>();
		Game.Pump(() => systemobj.websocketOffLine);
		Assert.StartsWith("Link On", systemobj.websocketOffLineErrorCode);
	}

	[Fact]
	public void ASilentServerEndsOfflineAfterItsTimeLimit()
	{
		Game g = new Game();
		ISystemObj systemobj = g.Get<ISystemObj>();
		// After setWaitResponse with no reply, 59 seconds is still inside the limit and 60.5 is
		// past it, so the timeout lies between the two.
		g.Get<IWebSocket>().setWaitResponse();
		g.Run(59f);
		Assert.False(systemobj.websocketOffLine);
		g.Run(1.5f);
		Assert.True(systemobj.websocketOffLine);
		Assert.Equal("Server no response.", systemobj.websocketOffLineErrorCode);
	}

	/// <summary>
	/// Minimal server behaviour that records every text it receives. The queue is concurrent
	/// because messages arrive on the server's threads while the test reads them.
	/// </summary>
	private class Recorder : WebSocketBehavior
	{
		public static readonly ConcurrentQueue<string> got = new ConcurrentQueue<string>();

		protected override void OnMessage(MessageEventArgs e)
		{
			got.Enqueue(e.Data);
		}
	}

	[Fact]
	public void PlayerTrackingClientConnectsToUserAndSends()
	{
		string url = "ws://127.0.0.1:" + Game.FreePort();
		WebSocketServer server = new WebSocketServer(url);
		server.AddWebSocketService<Recorder>("/User");
		server.Start();
		try
		{
			PlayerTrackingSystem.WebSocketClient client = new PlayerTrackingSystem.WebSocketClient();
			client.connect(url);
			// Sent again until it arrives: the server drops a message that comes while it opens.
			Game.Pump(() =>
			{
				// SendData can throw InvalidOperationException before the socket is open; that
				// attempt is ignored and the loop retries.
				try { client.SendData("meters"); }
				catch (System.InvalidOperationException) { }
				System.Threading.Thread.Sleep(20);
				return Recorder.got.Contains("meters");
			});

			// Connecting again ends the first thread; neither keeps the program running.
			System.Threading.Thread first = client.myThread;
			Assert.True(first.IsBackground);
			client.connect(url);
			Assert.False(first.IsAlive);
		}
		finally
		{
			server.Stop();
		}
	}
}
