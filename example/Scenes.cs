// The host's part of the scenes (engine scenes are not written): each loaded scene's objects,
// placed under their names with the game's views.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	private static readonly Dictionary<string, Type[]> views = new Dictionary<string, Type[]>
	{
		{ "SpinButton", new[] { typeof(SpinButtonView) } },
		{ "LineAndBet", new[] { typeof(LineAndBetView) } },
		{ "HelpButton", new[] { typeof(HelpButtonView) } },
		{ "MenuButton", new[] { typeof(MenuButtonView) } },
		{ "GambleButton", new[] { typeof(GambleButtonView) } },
		{ "ExitGameButton", new[] { typeof(ExitGameButtonView) } },
		{ "PlayerWin", new[] { typeof(PlayerWinView) } },
		{ "RightMsg", new[] { typeof(RightMsgView) } },
		{ "VersionMsg", new[] { typeof(VersionMsgView) } },
		{ "Logo", new[] { typeof(LogoView) } },
		{ "DenomCamera", new[] { typeof(DenomCameraView) } },
		{ "FreeTimes", new[] { typeof(FreeTimesTypeJView) } },
		{ "FreeCompleteBoard", new[] { typeof(FreeCompleteBoardView) } },
		{ "DrawCamera", new[] { typeof(DrawCameraView) } },
	};

	private static readonly Dictionary<string, string[]> scenes = new Dictionary<string, string[]>
	{
		{ "BaseGameSceneTypeJ", new[] { "SpinButton", "LineAndBet", "HelpButton", "MenuButton", "GambleButton",
			"ExitGameButton", "PlayerWin", "RightMsg", "VersionMsg", "Logo", "DenomCamera",
			"reel0", "reel1", "reel2", "reel3", "reel4" } },
		{ "FreeGameScene", new[] { "PlayerWin", "FreeTimes", "FreeCompleteBoard" } },
		{ "FreeGameSelectScene", new[] { "DrawCamera" } },
		{ "GambleScene", new[] { "PlayerWin" } },
	};

	/// <summary>Places the named scene's objects; a scene this part has no objects of stays empty.</summary>
	public static void Place(string scene)
	{
		string[] names;
		if (!scenes.TryGetValue(scene, out names)) return;
		foreach (string name in names)
		{
			GameObject go = new GameObject(name);
			Type[] types;
			if (!views.TryGetValue(name, out types)) types = new[] { typeof(ReelLockView) };
			foreach (Type type in types) go.AddComponent(type);
		}
	}

	/// <summary>A mouse press and release on the named object.</summary>
	public static bool Click(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) return false;
		go.SendMessage("OnMouseDown", null);
		go.SendMessage("OnMouseUp", null);
		return true;
	}
}
