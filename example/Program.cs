// The host example: does the engine's part and no more. It creates the GameBootstrap object, runs
// frames in real time, places each loaded scene's objects and turns a typed `click NAME` into
// that object's mouse press and release.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length < 3)
		{
			Console.Error.WriteLine("usage: Host ws://HOST:PORT ACCOUNT PASSWORD [WEB_ID] [CLIENT_IP]");
			return 2;
		}
		ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
		Thread input = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) lines.Enqueue(line.Trim());
		});
		input.IsBackground = true;
		input.Start();

		Engine.placeScene = Scenes.Place;
		new GameObject("GameBootstrap").AddComponent<GameBootstrap>();
		Console.WriteLine("Type: click NAME (SpinButton, LineAndBet, HelpButton, MenuButton, GambleButton, ExitGameButton)");

		Stopwatch clock = Stopwatch.StartNew();
		double last = 0;
		while (!Engine.quit)
		{
			string line;
			while (lines.TryDequeue(out line))
			{
				if (line.StartsWith("click ") && !Scenes.Click(line.Substring(6).Trim()))
				{
					Console.WriteLine("no object " + line.Substring(6).Trim());
				}
			}
			double now = clock.Elapsed.TotalSeconds;
			Engine.RunFrame((float)(now - last));
			last = now;
			Thread.Sleep(16);
		}
		Engine.Reset();
		return 0;
	}
}
