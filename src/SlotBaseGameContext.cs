/*
 * Sets up StrangeIoC for the game: constructing the context with the root MonoBehaviour starts it,
 * and MVCSContext then calls mapBindings and, once the bindings are in place, dispatches
 * ContextEvent.START. From then on each dispatched event is looked up in the command bindings, and
 * each command and mediator gets its [Inject] properties filled from the injection bindings. Each
 * registered view is matched to its mediator. A new model, command or view therefore does nothing
 * until it is bound here.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;

/// <summary>
/// The game's context: every model and service as a singleton, each command to its events and
/// each view to its mediator. START runs StartCommand.
/// </summary>
public class SlotBaseGameContext : MVCSContext
{
	public SlotBaseGameContext (MonoBehaviour view) : base (view)
	{
	}

	/// <summary>
	/// Runs once, before START, so a binding made anywhere later is not there for StartCommand. A
	/// missing injection binding shows only at run time, when something asks for that interface.
	/// </summary>
	protected override void mapBindings ()
	{
		// ToSingleton gives one instance per interface, made the first time it is needed and then
		// handed to every class that injects it. Values one command writes, such as the login data
		// StartCommand puts in PlayerData, are therefore seen by all later commands and mediators.
		// Changing the class after To swaps it for every user at once.
		injectionBinder.Bind<IGameState> ().To<GameState> ().ToSingleton ();
		injectionBinder.Bind<IGameData> ().To<GameData> ().ToSingleton ();
		injectionBinder.Bind<IEEPROMData> ().To<EEPROMData> ().ToSingleton ();
		injectionBinder.Bind<IJPPoolsData> ().To<JPPoolsData> ().ToSingleton ();
		injectionBinder.Bind<ITotalEvent> ().To<TotalEvent> ().ToSingleton ();
		injectionBinder.Bind<IOutputMeters> ().To<OutputMeters> ().ToSingleton ();
		injectionBinder.Bind<IIOButtons> ().To<IOButtons> ().ToSingleton ();
		injectionBinder.Bind<IRollWinTime> ().To<RollWinTime> ().ToSingleton ();
		injectionBinder.Bind<IMathRNG> ().To<MathRNG> ().ToSingleton ();
		injectionBinder.Bind<IGameObj> ().To<GameObj> ().ToSingleton ();
		injectionBinder.Bind<ISystemObj> ().To<SystemObj> ().ToSingleton ();
		injectionBinder.Bind<IServerCommandData> ().To<ServerCommandData> ().ToSingleton ();
		injectionBinder.Bind<IFunctionSetting> ().To<FunctionSetting> ().ToSingleton ();
		injectionBinder.Bind<IRecoveryGameState> ().To<RecoveryGameState> ().ToSingleton ();
		injectionBinder.Bind<IBaseGameHistory> ().To<BaseGameHistory> ().ToSingleton ();
		injectionBinder.Bind<IFreeGameHistory> ().To<FreeGameHistory> ().ToSingleton ();
		injectionBinder.Bind<IGambleGameHistory> ().To<GambleGameHistory> ().ToSingleton ();
		injectionBinder.Bind<IBaseGameRecovery> ().To<BaseGameRecovery> ().ToSingleton ();
		injectionBinder.Bind<IFreeGameRecovery> ().To<FreeGameRecovery> ().ToSingleton ();
		injectionBinder.Bind<IFreeSelectRecovery> ().To<FreeSelectRecovery> ().ToSingleton ();
		injectionBinder.Bind<IGambleRecovery> ().To<GambleRecovery> ().ToSingleton ();
		injectionBinder.Bind<IMathStrips> ().To<MathStrips> ().ToSingleton ();
		injectionBinder.Bind<IReelData> ().To<ReelData> ().ToSingleton ();
		injectionBinder.Bind<IPlayerData> ().To<PlayerData> ().ToSingleton ();
		injectionBinder.Bind<IWebsocketState> ().To<WebsocketState> ().ToSingleton ();
		injectionBinder.Bind<ICommandLinDefine> ().To<CommandLinDefine> ().ToSingleton ();
		injectionBinder.Bind<ICreditMeters> ().To<CreditMeters> ().ToSingleton ();
		injectionBinder.Bind<ILineData> ().To<LineData> ().ToSingleton ();
		injectionBinder.Bind<ILogService> ().To<LogService> ().ToSingleton ();
		injectionBinder.Bind<IPlatFormService> ().To<PlatFormService> ().ToSingleton ();
		// StartCommand calls connect on both IWebSocket and IMathService, so these two bindings
		// decide what it connects through.
		injectionBinder.Bind<IWebSocket> ().To<OnlineWebSocket> ().ToSingleton ();
		injectionBinder.Bind<IMathService> ().To<WebMathService> ().ToSingleton ();

		// ChangeStateCommand first, so the commands after it see the new state.
		foreach (object evt in new object[] {
			GamesEvent.GameEvents.INIT_DONE, GamesEvent.GameEvents.BACK_BASE_GAME_FROM_HISTORY,
			GamesEvent.GameEvents.SPEED_CHANGE_NORMAL, GamesEvent.GameEvents.SPEED_CHANGE_FAST,
			GamesEvent.GameEvents.SPEED_CHANGE_ULTRA, GamesEvent.GameEvents.FREE_FROM_FREE_SELECT,
			GamesEvent.GameEvents.INDEX_SELECT_FROM_FREE_SELECT, GamesEvent.GameEvents.TO_GAME_MENU_SCENE,
			GamesEvent.GameEvents.TO_CHECK_ACCOUNT, GamesEvent.GameEvents.FROM_EVENT_RESULT_TO_MENU,
			GamesEvent.GameEvents.CHECK_SPIN, GamesEvent.GameEvents.SPIN, GamesEvent.GameEvents.ON_ALL_REEL_IS_STOPED,
			ReelEvent.ReelEvents.START_SHOW_WIN_LINE, GamesEvent.GameEvents.SHOW_ALL_WIN_LINES_OVER,
			ReelEvent.ReelEvents.SHOW_WIN_LINE, GamesEvent.GameEvents.SHOW_WIN_LINE_OVER,
			ReelEvent.ReelEvents.SHOW_FREE_WIN_DONE, GamesEvent.GameEvents.CHANGE_TO_DENOM,
			GamesEvent.GameEvents.CHANGE_TO_HELP, GamesEvent.GameEvents.TO_HELP_FROM_OTHER,
			GamesEvent.GameEvents.CHANGE_TO_GAMBLE, GamesEvent.GameEvents.CHANGE_FREE_SELECT,
			GamesEvent.GameEvents.CHANGE_FREE, GamesEvent.GameEvents.AUTO_PLAY_FROM_SETTING,
			GamesEvent.GameEvents.ON_HISTORY_MODE, SystemEvent.SystemEvents.BACK_BASE_SCENE,
			SystemEvent.SystemEvents.BACK_FREE_SELECT_SCENE, SystemEvent.SystemEvents.BACK_FREE_SCENE,
			SystemEvent.SystemEvents.BACK_GAMBLE_SCENE, GamesEvent.GameEvents.SERVER_LOCK,
			GamesEvent.GameEvents.JACKPOT_LOCK, GamesEvent.GameEvents.UNLOCK, GamesEvent.GameEvents.HAND_PAY,
			GamesEvent.GameEvents.HAND_PAY_CLOSE, GamesEvent.GameEvents.CASH_OVER,
			GamesEvent.GameEvents.CASH_OVER_CLOSE, GamesEvent.GameEvents.SHOW_HIT_JP }) {
			// The list is object[] because command keys can be any object, which lets GamesEvent,
			// ReelEvent and SystemEvent values share one loop.
			commandBinder.Bind (evt).To<ChangeStateCommand> ();
		}
		foreach (object evt in new object[] {
			GamesEvent.GameEvents.CHANGE_FREE_SELECT, GamesEvent.GameEvents.RECOVERY_TO_FREE,
			GamesEvent.GameEvents.RECOVERY_TO_FREE_SELECT, GamesEvent.GameEvents.RECOVERY_TO_GAMBLE,
			GamesEvent.GameEvents.CHANGE_FREE, GamesEvent.GameEvents.RETURN_TO_BASE_GAME,
			GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_GAMBLE, GamesEvent.GameEvents.CHANGE_TO_GAMBLE,
			GamesEvent.GameEvents.TO_GAME_MENU_SCENE, GamesEvent.GameEvents.RETURN_TO_BASE_GAME_FROM_GAME_MENU,
			GamesEvent.GameEvents.TO_CHECK_ACCOUNT, GamesEvent.GameEvents.INIT_DONE,
			GamesEvent.GameEvents.RECOVERY_TO_BASE }) {
			// Without InSequence, Strange runs ChangeTypeJSceneCommand and then CheckSceneObjInit
			// within the same dispatch. A Retain in the first does not make the second wait, so
			// CheckSceneObjInit can't count on work the first finishes later.
			commandBinder.Bind (evt).To<ChangeTypeJSceneCommand> ().To<CheckSceneObjInit> ();
		}
		// GET_BUNDLE runs CheckSceneObjInit alone, without the ChangeTypeJSceneCommand step the
		// events above get.
		commandBinder.Bind (GamesEvent.GameEvents.GET_BUNDLE).To<CheckSceneObjInit> ();
		commandBinder.Bind (GamesEvent.GameEvents.CHECK_SPIN).To<CheckCanSpinCommand> ();
		commandBinder.Bind (GamesEvent.GameEvents.SPIN).To<GetReelRNGCommand> ();
		commandBinder.Bind (GamesEvent.GameEvents.ON_BASE_GAME).To<CheckReturnBaseShowWinCommand> ();
		commandBinder.Bind (GamesEvent.GameEvents.FIRST_TIME_TO_GAME_MENU_SCENE).To<FirstIntoGameMenuCommand> ();
		commandBinder.Bind (SystemEvent.SystemEvents.LOCK_MACHINE).To<CheckCanMachineLockCommand> ();
		commandBinder.Bind (SystemEvent.SystemEvents.CHANGE_GAME_MENU_SET).To<GameMenuChangeSetCommand> ();
		commandBinder.Bind (SystemEvent.SystemEvents.INIT_LOG).To<LogCommand> ();
		commandBinder.Bind (ButtonEvent.ButtonEvents.DEMO_BTN_CLICK).To<DemoSelectCommand> ();
		// Each RecoveryEvents value has its own save command; an event with no binding here runs
		// nothing when dispatched.
		commandBinder.Bind (GamesEvent.RecoveryEvents.SAVE_FREE_DATA).To<SaveFreeRecoveryCommand> ();
		commandBinder.Bind (GamesEvent.RecoveryEvents.SAVE_FREE_SELECT_DATA).To<SaveSelectRecoveryCommand> ();
		commandBinder.Bind (GamesEvent.RecoveryEvents.SAVE_GAMBLE_DATA).To<SaveGambleRecoveryCommand> ();
		commandBinder.Bind (GamesEvent.RecoveryEvents.SAVE_GAMBLE_BACK_BASE_DATA).To<SaveGambleBackBaseRecoveryCommand> ();
		// Spin and Help go to the same IOButtonCommand, so any difference between the two buttons
		// is up to that command.
		commandBinder.Bind (IOButtonEvent.InputButtonEvents.Spin).To<IOButtonCommand> ();
		commandBinder.Bind (IOButtonEvent.InputButtonEvents.Help).To<IOButtonCommand> ();
		// START is dispatched after this method returns, so StartCommand finds every model and
		// service above already bound.
		commandBinder.Bind (ContextEvent.START).To<StartCommand> ();

		// When a view of a bound type registers with the context, Strange makes a new mediator for
		// it, injects it and calls OnRegister. A view type missing here runs without a mediator.
		mediationBinder.Bind<SpinButtonView> ().To<SpinButtonMediator> ();
		mediationBinder.Bind<LineAndBetView> ().To<LineAndBetMediator> ();
		mediationBinder.Bind<HelpButtonView> ().To<HelpButtonMediator> ();
		mediationBinder.Bind<MenuButtonView> ().To<MenuButtonMediator> ();
		mediationBinder.Bind<GambleButtonView> ().To<GambleButtonMediator> ();
		mediationBinder.Bind<ExitGameButtonView> ().To<ExitGameButtonMediator> ();
		mediationBinder.Bind<ErrorExitGameButtonView> ().To<ErrorExitGameButtonMediator> ();
		// Which mediator drives each view is chosen only here, so a mediator class can be swapped
		// without touching the view class.
		mediationBinder.Bind<PlayerWinView> ().To<FruitsPlayerWinMediator> ();
		mediationBinder.Bind<RightMsgView> ().To<RightMsgMediator> ();
		mediationBinder.Bind<VersionMsgView> ().To<VersionMsgMediator> ();
		mediationBinder.Bind<LogoView> ().To<FruitsLogoMediator> ();
		mediationBinder.Bind<DenomCameraView> ().To<DenomCameraMediator> ();
		mediationBinder.Bind<DrawCameraView> ().To<DrawCameraMediator> ();
		mediationBinder.Bind<ReelLockView> ().To<ReelLockMediator> ();
		mediationBinder.Bind<FreeTimesTypeJView> ().To<GemFreeTimesTypeJMediato> ();
		mediationBinder.Bind<FreeCompleteBoardView> ().To<SambaFreeCompleteBoardMediator> ();
	}
}
