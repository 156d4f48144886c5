// Small working replacement of the iTween plug-in (not served by any registry): ValueTo with the
// keys the game uses, stepped once a frame, its callbacks sent by SendMessage; StopByName.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
	}

	private static readonly List<iTween> running = new List<iTween>();
	private Hashtable args;
	private float from, to, time, elapsed;

	/// <summary>
	/// Sends "onupdate" the linear value each frame and "oncomplete" at the end, to the GameObject.
	/// </summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.from = Convert.ToSingle(args["from"]);
		tween.to = Convert.ToSingle(args["to"]);
		tween.time = Convert.ToSingle(args["time"]);
		running.Add(tween);
	}

	public static void StopByName(string name)
	{
		foreach (iTween tween in running.FindAll(t => name.Equals(t.args["name"])))
		{
			tween.stop();
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		bool done = elapsed >= time;
		if (args.ContainsKey("onupdate"))
		{
			gameObject.SendMessage((string)args["onupdate"], done ? to : from + (to - from) * elapsed / time);
		}
		if (done)
		{
			stop();
			if (args.ContainsKey("oncomplete")) gameObject.SendMessage((string)args["oncomplete"], null);
		}
	}

	private void stop()
	{
		running.Remove(this);
		Destroy(this);
	}

	void OnDestroy()
	{
		running.Remove(this);
	}
}
