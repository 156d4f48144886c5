/*
 * Dispatches the recovery save events and reads the copies stored in the platform service's
 * records dictionary, keyed by interface type. Each test compares that saved copy with the live
 * object from g.Get, because the two can differ. The last test covers the game-menu settings
 * event, which trims bets, gamble limits and denom and puts back values taken on the first menu
 * visit.
 */
using System.Linq;
using Xunit;
using static GamesEvent;

/// <summary>Jobs 19 and 20: the recovery saves on the platform and the game menu settings.</summary>
public class RecoveryTests
{
	/// <summary>
	/// Looks up the saved copy stored under typeof(T), so the matching save event must have run
	/// first or the key is missing.
	/// </summary>
	private static T record<T>(Game g)
	{
		return (T)((PlatFormService)g.Get<IPlatFormService>()).records[typeof(T)];
	}

	[Fact]
	public void FreeAndSelectSavesKeepTheirRecordsAndTheFlowState()
	{
		Game g = new Game();
		IMathRNG rng = g.Get<IMathRNG>();
		rng.sumFreeWinAmount = 80;
		rng.freeSpinTimes = new[] { 12 };
		rng.alreadyPlayFreeTimes = 3;
		g.dispatcher.Dispatch(RecoveryEvents.SAVE_FREE_DATA);
		IFreeGameRecovery free = record<IFreeGameRecovery>(g);
		Assert.Equal(80U, free.win);
		Assert.Equal(12, free.freeMaxTimes);
		Assert.Equal(3, free.freeCurrentTimes);
		// The saved game state carries needRecovery true while the live one stays false, so the
		// flag is set on the copy only.
		Assert.True(record<IRecoveryGameState>(g).needRecovery);
		Assert.False(g.Get<IRecoveryGameState>().needRecovery);

		g.dispatcher.Dispatch(RecoveryEvents.SAVE_FREE_SELECT_DATA);
		// Same rather than Equal: the select save is expected to hold the very array from rng, not
		// a copy of it.
		Assert.Same(rng.freeSpinTimes, record<IFreeSelectRecovery>(g).times);
	}

	[Fact]
	public void GambleRecordPadsTheCardsWith255AndTakesTheColourOnlyWhileGambling()
	{
		Game g = new Game();
		IMathRNG rng = g.Get<IMathRNG>();
		IGambleRecovery gamble = g.Get<IGambleRecovery>();
		rng.pokerHistory.AddRange(new uint[] { 7, 40 });
		rng.gamblePokerColor[0] = 3;
		gamble.cardColor = 9;
		g.dispatcher.Dispatch(RecoveryEvents.SAVE_GAMBLE_DATA);
		// Two history cards fill the first two of ten slots, and the other eight become 255.
		Assert.Equal(new byte[] { 7, 40, 255, 255, 255, 255, 255, 255, 255, 255 }, record<IGambleRecovery>(g).cardHistory);
		// With gambleState unchanged, the colour comes from gamble.cardColor (9). Once gambleState
		// is 1, it comes from rng.gamblePokerColor[0] (3).
		Assert.Equal(9, record<IGambleRecovery>(g).cardColor);
		gamble.gambleState = 1;
		g.dispatcher.Dispatch(RecoveryEvents.SAVE_GAMBLE_DATA);
		Assert.Equal(3, record<IGambleRecovery>(g).cardColor);
	}

	[Fact]
	public void BackToBaseSavesMetersRecoveryAndHistoryWithTheGambleWinWithinItsLimit()
	{
		Game g = new Game();
		IMathRNG rng = g.Get<IMathRNG>();
		IGameData game = g.Get<IGameData>();
		PlatFormService plat = (PlatFormService)g.Get<IPlatFormService>();
		g.Get<IBaseGameHistory>().addCredit = 5;
		rng.sumWinAmount = 250;
		g.dispatcher.Dispatch(RecoveryEvents.SAVE_GAMBLE_BACK_BASE_DATA);
		// A base win of 250 credits at denom 0.01 gives WinCredit 250 × 0.01 = 2.5, a credit of
		// 10000 + 250 = 10250 and cash of 102.5.
		Assert.Equal(2.5, plat.meters["WinCredit"]);
		Assert.Equal(1, plat.meters["WinTimes"]);
		Assert.Equal(10250UL, record<IBaseGameRecovery>(g).credit);
		Assert.Equal(102.5, record<IBaseGameRecovery>(g).cash);
		Assert.Equal(5UL, record<IBaseGameRecovery>(g).addCredit);
		// The saved recovery keeps addCredit 5 while the live history is reset to 0.
		Assert.Equal(0UL, g.Get<IBaseGameHistory>().addCredit);
		Assert.Equal(20, record<IBaseGameHistory>(g).time.Length);
		Assert.False(plat.meters.ContainsKey("GambleWinTimes"));

		// With gambleTimesLimit at 4, the gamble amount of 200, not the base win of 100, reaches
		// the gamble meter (200 × 0.01 = 2.0), the history win and the credit (10000 + 200 =
		// 10200).
		game.gambleTimesLimit = 4;
		rng.sumWinAmount = 100;
		rng.sumGambleAmount = 200;
		g.dispatcher.Dispatch(RecoveryEvents.SAVE_GAMBLE_BACK_BASE_DATA);
		Assert.Equal(2.0, plat.meters["GamebleWinCredit"]);
		Assert.Equal(200U, record<IBaseGameHistory>(g).win);
		Assert.Equal(10200UL, record<IBaseGameRecovery>(g).credit);
	}

	[Fact]
	public void GameMenuKeepsHistoryAndRngThenAppliesLimitsBetsAndDenom()
	{
		Game g = new Game();
		IGameData game = g.Get<IGameData>();
		IMathRNG rng = g.Get<IMathRNG>();
		IBaseGameHistory history = g.Get<IBaseGameHistory>();
		IFunctionSetting functionSet = g.Get<IFunctionSetting>();
		PlatFormService plat = (PlatFormService)g.Get<IPlatFormService>();
		history.win = 7;
		uint[] kept = { 1, 2, 3, 4, 5 };
		rng.baseGameRNG = kept;
		// The first menu visit snapshots the history and the reel RNG. The values written after it
		// must be replaced by that snapshot when the settings event runs.
		g.dispatcher.Dispatch(GameEvents.FIRST_TIME_TO_GAME_MENU_SCENE);
		history.win = 99;
		rng.baseGameRNG = new uint[] { 9, 9, 9, 9, 9 };

		plat.maxBetMultipleLimit = 3;
		plat.doubleUpTimesLimit = 2;
		game.betIndex = 4;
		functionSet.DenomSelection[0] = false;
		// A max bet multiple of 3 trims the bet list to {1, 2, 3}, betIndex 4 falls to the last
		// index 2, and bet becomes 25 × 3 = 75. With the first denom disabled, denom moves from
		// 0.01 to 0.05, and the gamble times limit follows doubleUpTimesLimit 2.
		g.dispatcher.Dispatch(SystemEvent.SystemEvents.CHANGE_GAME_MENU_SET);
		Assert.Equal(new[] { 1, 2, 3 }, game.betList);
		Assert.Equal(2, game.betIndex);
		Assert.Equal(75, game.bet);
		Assert.Equal(2, game.gambleMaxTimesLimit);
		Assert.Equal(10000UL, game.gambleWinLimit);
		Assert.Equal(0.05, game.denom);
		Assert.Equal(7U, history.win);
		Assert.Same(kept, rng.baseGameRNG);

		// A bet list of the allowed length stays; with no denom enabled the denom stays.
		game.betList = new[] { 2, 4, 6 };
		functionSet.DenomSelection = functionSet.DenomSelection.Select(d => false).ToArray();
		g.dispatcher.Dispatch(SystemEvent.SystemEvents.CHANGE_GAME_MENU_SET);
		Assert.Equal(new[] { 2, 4, 6 }, game.betList);
		// Index 1 is the denom reached in the first pass.
		Assert.Equal(1, game.denomIndex);
	}
}
