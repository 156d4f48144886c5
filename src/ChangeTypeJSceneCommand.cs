/*
 * Loads the Unity scene that fits a scene-change or recovery event, after making sure the asset
 * bundles that scene needs are held in the shared objs store. Execute records the scene being left
 * in state.lastScene, which CheckReturnBaseShowWinCommand reads later. It then calls loadBundle
 * for each bundle, clears the matching free or base initDone flag where needed, and calls
 * Application.LoadLevel. loadBundle caches each bundle in objs, so a bundle that is already held
 * is never loaded again.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

public class ChangeTypeJSceneCommand : EventCommand
{
	[Inject(ContextKeys.CONTEXT_DISPATCHER)]
	public IEventDispatcher dispatcher{ get; set;}

	[Inject]
	public IGameState state { get; set; }

	[Inject]
	public IGameObj objs{ get; set; }

	[Inject]
	public IGameData game { get; set; }

	public override void Execute ()
	{
		// Each check compares the boxed evt.type with Equals, so only the first matching branch
		// runs. An event that matches no branch does nothing.
		if (evt.type.Equals (GamesEvent.GameEvents.CHANGE_FREE_SELECT)) {
			state.lastScene = GamesEvent.GameScenes.BASE_GAME;
			// Entering the free-game select also loads the free-game bundle, ahead of the free
			// game itself.
			loadBundle ("free_game_select");
			loadBundle ("free_game");
			Application.LoadLevel ("FreeGameSelectScene");

		} else if (evt.type.Equals (GamesEvent.GameEvents.RECOVERY_TO_FREE)) {
			state.lastScene = GamesEvent.GameScenes.FREE_GAME_SELECT;
			// Unlike CHANGE_FREE, recovery also loads the free-select and base bundles. loadBundle
			// skips any bundle already held in objs.
			loadBundle ("free_game_select");
			loadBundle ("base_game");
			loadBundle ("free_game");
			objs.freeAllObjinitDone = false;
			Application.LoadLevel ("FreeGameScene");

		} else if (evt.type.Equals (GamesEvent.GameEvents.RECOVERY_TO_FREE_SELECT)) {
			state.lastScene = GamesEvent.GameScenes.BASE_GAME;
			loadBundle ("free_game_select");
			loadBundle ("base_game");
			loadBundle ("free_game");
			Application.LoadLevel ("FreeGameSelectScene");

		} else if (evt.type.Equals (GamesEvent.GameEvents.RECOVERY_TO_GAMBLE)) {
			state.lastScene = GamesEvent.GameScenes.GAMBLE;
			loadBundle ("base_game");
			loadBundle ("free_game");
			loadBundle ("gamble");
			Application.LoadLevel ("GambleScene");

		} else if (evt.type.Equals (GamesEvent.GameEvents.CHANGE_FREE)) {
			state.lastScene = GamesEvent.GameScenes.FREE_GAME_SELECT;
			loadBundle ("free_game");
			objs.freeAllObjinitDone = false;
            Application.LoadLevel ("FreeGameScene");

		} else if (evt.type.Equals (GamesEvent.GameEvents.RETURN_TO_BASE_GAME)) {
			state.lastScene = GamesEvent.GameScenes.FREE_GAME;
			loadBundle ("base_game");
			objs.baseAllObjinitDone = false;
            Application.LoadLevel ("BaseGameSceneTypeJ");
            // ChangeStateCommand handles BACK_BASE_SCENE by setting currentScene to BASE_GAME.
            // Only the three return-to-base branches dispatch it here.
            dispatcher.Dispatch (SystemEvent.SystemEvents.BACK_BASE_SCENE);

		} else if (evt.type.Equals (GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_GAMBLE)) {
			state.lastScene = GamesEvent.GameScenes.GAMBLE;
			loadBundle ("base_game");
			objs.baseAllObjinitDone = false;
            Application.LoadLevel ("BaseGameSceneTypeJ");
            dispatcher.Dispatch (SystemEvent.SystemEvents.BACK_BASE_SCENE);

		} else if (evt.type.Equals (GamesEvent.GameEvents.CHANGE_TO_GAMBLE)) {
			state.lastScene = GamesEvent.GameScenes.BASE_GAME;
			loadBundle ("gamble");
			Application.LoadLevel ("GambleScene");

		} else if (evt.type.Equals (GamesEvent.GameEvents.TO_GAME_MENU_SCENE)) {
			state.lastScene = GamesEvent.GameScenes.BASE_GAME;
			// The game menu loads no bundle. Coming back from the menu reloads base_game, which is
			// skipped if it is still cached.
			Application.LoadLevel ("_0_0_SettingTestListMenu");

		} else if (evt.type.Equals (GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_GAME_MENU)) {
			state.lastScene = GamesEvent.GameScenes.GAME_MENU;
            loadBundle("base_game");
            objs.baseAllObjinitDone = false;
            Application.LoadLevel ("BaseGameSceneTypeJ");
            dispatcher.Dispatch (SystemEvent.SystemEvents.BACK_BASE_SCENE);

		} else if (evt.type.Equals (GamesEvent.GameEvents.TO_CHECK_ACCOUNT)) {
			// The Meters scene sets no lastScene and loads no bundle.
			Application.LoadLevel ("Meters");

		} else if (evt.type.Equals (GamesEvent.GameEvents.INIT_DONE) || evt.type.Equals (GamesEvent.GameEvents.RECOVERY_TO_BASE)) {
			// INIT_DONE and RECOVERY_TO_BASE share this path, and both record INIT as the scene
			// being left.
			state.lastScene = GamesEvent.GameScenes.INIT;
			dispatcher.Dispatch (SystemEvent.SystemEvents.INIT_LOG, "start loadBundle");
			loadBundle ("base_game");
			Application.LoadLevel ("BaseGameSceneTypeJ");
		}
	}

	/// <summary>
	/// Builds the asset name from sceneName plus "_" and the language, so "gamble" with language
	/// "en" gives gamble_en. It loads only when the matching objs slot is null. An unknown name
	/// loads nothing except the screen bundle.
	/// </summary>
	private void loadBundle (string sceneName)
	{
		switch (sceneName) {
		case "base_game":
			if (objs.baseGameBundle == null) {
				// Reads from inside the app package through a jar:file URL with cache version 1,
				// and disposes www once the bundle has been taken.
				WWW www = WWW.LoadFromCacheOrDownload ("jar:file://" + Application.dataPath + "!/assets/" + sceneName + "_" + game.language, 1);
				dispatcher.Dispatch (SystemEvent.SystemEvents.INIT_LOG, "end loadBundle");
				objs.baseGameBundle = www.assetBundle;
				www.Dispose ();
			}
			break;

		case "gamble":
			if (objs.gambleBundle == null) {
				WWW www = WWW.LoadFromCacheOrDownload ("jar:file://" + Application.dataPath + "!/assets/" + sceneName + "_" + game.language, 1);
				objs.gambleBundle = www.assetBundle;
				www.Dispose ();
			}
			break;

		case "free_game_select":
			if (objs.freeSelectBundle == null) {
				objs.freeSelectBundle = AssetBundle.LoadFromFile (Application.dataPath + "/StreamingAssets/" + sceneName + "_" + game.language);
			}
			break;

		case "free_game":
			if (objs.freeGameBundle == null) {
				WWW www = WWW.LoadFromCacheOrDownload ("jar:file://" + Application.dataPath + "!/assets/" + sceneName + "_" + game.language, 1);
				objs.freeGameBundle = www.assetBundle;
				www.Dispose ();
			}
			break;
		}

		// The 16:9 screen bundle is checked on every call. It is tried first from StreamingAssets,
		// and through WWW from the package only if that left it null.
		if (objs.screenBundle == null) {
			objs.screenBundle = AssetBundle.LoadFromFile (Application.dataPath + "/StreamingAssets/" + "screen_16_9");
		}

		if (objs.screenBundle == null) {
			WWW www = WWW.LoadFromCacheOrDownload ("jar:file://" + Application.dataPath + "!/assets/" + "screen_16_9", 1);
			objs.screenBundle = www.assetBundle;
			www.Dispose ();
		}
	}

	/// <summary>
	/// This coroutine yields until the download completes before taking the bundle. It stores the
	/// result in baseGameBundle whatever sceneName is given.
	/// </summary>
	public IEnumerator LoadBundle (string sceneName)
	{
		using (WWW www = WWW.LoadFromCacheOrDownload ("jar:file://" + Application.dataPath + "!/assets/" + sceneName + "_" + game.language, 1)) {
			yield return www;
			objs.baseGameBundle = www.assetBundle;
		}
	}
}
