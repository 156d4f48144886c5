/*
 * Each test builds a fresh game on engine state that every test shares, which is why tests do not
 * run in parallel. A listener on every value of the listed event enums records each dispatch in
 * seen, which Count and WaitFor read. Pump runs frames while waiting in real time for the server,
 * while Run only advances the engine clock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does (GameBootstrap, the host's scenes) against the server
/// stand-in on loopback, records every event the context dispatches and runs frames.
/// </summary>
public class Game
{
	/// <summary>
	/// FreePort lets the system pick an unused loopback port once, and the static constructor
	/// starts the server on that port for all tests.
	/// </summary>
	public static readonly string address = "ws://127.0.0.1:" + FreePort();
	private static readonly Type[] events = { typeof(GamesEvent.GameEvents), typeof(GamesEvent.MenuEvents), typeof(GamesEvent.DrawEvents),
		typeof(GamesEvent.RecoveryEvents), typeof(ReelEvent.ReelEvents), typeof(LineEvent.LineEvents), typeof(SystemEvent.SystemEvents),
		typeof(ButtonEvent.ButtonEvents), typeof(IOButtonEvent.InputButtonEvents) };

	public readonly MVCSContext context;
	public readonly IEventDispatcher dispatcher;
	public readonly List<object> seen = new List<object>();

	static Game()
	{
		GameServerStandIn.GameServer.Start(address);
	}

	public Game(string serverAddress = null, string password = "1234", bool toBase = true)
	{
		Engine.Reset();
		Engine.placeScene = Scenes.Place;
		CommandLinDefine.commandLine = new[] { serverAddress ?? address, "player1", password };
		// AddComponent runs Awake before it returns, and only then is the context read.
		context = (MVCSContext)new GameObject("GameBootstrap").AddComponent<GameBootstrap>().context;
		// The named value binding returns the context's own dispatcher, the one its command binder
		// listens on.
		dispatcher = (IEventDispatcher)context.injectionBinder.GetInstance(typeof(IEventDispatcher), ContextKeys.CONTEXT_DISPATCHER);
		foreach (object evt in events.SelectMany(t => Enum.GetValues(t).Cast<object>()))
		{
			// seen is locked because dispatches also arrive from websocket threads.
			dispatcher.UpdateListener(true, evt, () => { lock (seen) seen.Add(evt); });
		}
		if (toBase) WaitFor(GamesEvent.GameEvents.ON_BASE_GAME);
	}

	public static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	public T Get<T>()
	{
		return context.injectionBinder.GetInstance<T>();
	}

	public int Count(object evt)
	{
		lock (seen) return seen.Count(e => e.Equals(evt));
	}

	/// <summary>Runs frames, in real time too, until the condition holds (the server answers).</summary>
	public static void Pump(Func<bool> until)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (!until())
		{
			// The test fails after 15 s of real time. The short sleep gives the server's threads
			// time to answer between frames.
			Assert.True(clock.Elapsed.TotalSeconds < 15, "timed out");
			Engine.RunFrame(0.05f);
			Thread.Sleep(2);
		}
	}

	public void WaitFor(object evt, int times = 1)
	{
		Pump(() => Count(evt) >= times);
	}

	/// <summary>Runs frames of 0.05 s on the engine's clock.</summary>
	public void Run(float seconds)
	{
		// The frame count is rounded, so Run(4.9f) is 98 frames and Run(5.1f) is 102.
		for (int i = 0; i < Math.Round(seconds / 0.05f); i++) Engine.RunFrame(0.05f);
	}

	public void Click(string name)
	{
		Assert.True(Scenes.Click(name), "no object " + name);
	}

	public static string Text(string name, string child = null)
	{
		Transform t = GameObject.Find(name).transform;
		return (child == null ? t : t.FindChild(child)).GetComponent<TextMesh>().text;
	}

	public static T Part<T>(string name, string child = null) where T : Component
	{
		Transform t = GameObject.Find(name).transform;
		return (child == null ? t : t.FindChild(child)).GetComponent<T>();
	}
}
