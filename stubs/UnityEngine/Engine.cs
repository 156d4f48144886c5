// Plain stand-in of the Unity engine (a host program that can't be had here): the frame loop,
// the clock, coroutines, scene loads and message calls, with only the members the game calls.
// Whoever runs frames (the host in real time, tests by hand) calls Engine.RunFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<MonoBehaviour> notStarted = new List<MonoBehaviour>();
		internal static string pendingLevel;
		internal static double time;
		internal static float deltaTime;
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>The host places a loaded scene's objects by the scene's name.</summary>
		public static Action<string> placeScene;
		/// <summary>Set by Application.Quit: the host ends its loop.</summary>
		public static bool quit;

		public static void RunFrame(float dt)
		{
			time += dt;
			deltaTime = dt;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
				{
					Object.Destroy(go);
				}
				Console.WriteLine("[scene " + level + " loaded]");
				if (placeScene != null) placeScene(level);
			}
			foreach (MonoBehaviour m in notStarted.ToList())
			{
				notStarted.Remove(m);
				if (!m.gameObject.destroyed) Call(m, "Start", null);
			}
			foreach (MonoBehaviour m in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
			{
				if (!m.gameObject.destroyed) Call(m, "Update", null);
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				Step(c);
			}
		}

		/// <summary>Destroys every object, kept ones too, and forgets pending work.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
			{
				Object.Destroy(go);
			}
			coroutines.Clear();
			notStarted.Clear();
			pendingLevel = null;
			quit = false;
		}

		internal static void Step(Coroutine c)
		{
			if (!coroutines.Contains(c) || time < c.waitUntil) return;
			try
			{
				if (!c.routine.MoveNext())
				{
					coroutines.Remove(c);
					return;
				}
			}
			catch (Exception e)
			{
				coroutines.Remove(c);
				Debug.LogException(e);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			// Anything else (null, a WWW that is always done) waits for the next frame.
			c.waitUntil = wait != null ? time + wait.seconds : time + 1e-9;
		}

		/// <summary>Calls a method by name, public or not, as the engine calls its messages.</summary>
		internal static void Call(object target, string name, object arg)
		{
			MethodInfo method;
			string key = target.GetType().FullName + "." + name;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				}
				methods[key] = method;
			}
			if (method == null) return;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal double waitUntil;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.deltaTime; } }
	}

	public static class Application
	{
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogException(Exception e) { Console.Error.WriteLine(e); }
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
		public static void SetResolution(int width, int height, bool fullscreen) { }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
}
