/*
 * Gets the outcomes of spins, lucky-game picks and gambles from a server through IWebSocket rather
 * than computing them locally. Each request method serializes a typed message, sends it, and then
 * calls setWaitResponse to start the reply timeout. The reply arrives later, outside these
 * methods: the socket's message handling fills rng and dispatches an event. The values these
 * methods return are therefore what rng held before the request, or null.
 */
using Json;
using strange.extensions.dispatcher.api;
using System;
using static GamesEvent;
using static ReelEvent;
using GameWebSocketServer;
using UnityEngine;

public class WebMathService : IMathService
{
    [Inject]
    public IMathStrips strips { get; set; }
    [Inject]
    public IMathRNG rng { get; set; }
    [Inject]
    public IReelData reelData { get; set; }
    [Inject]
    public IFunctionSetting funData { get; set; }
    [Inject]
    public IGameData game { get; set; }
    [Inject]
    public IWebSocket websocket { get; set; }
    [Inject]
    public IFunctionSetting functionSet { get; set; }
    [Inject]
    public IGameState state { get; set; }
    [Inject]
    public ILogService mylog { get; set; }

    public bool demoModeOn { get; set; }
    public bool awardModeOn { get; set; }
    public string demoModeType { get; set; }
    public uint[] awardRng { get; set; }

    protected uint[] numbers; //撲克牌點數
    protected uint[] colors; //撲克牌花色

    public void connect()
    {
        getMathInfo();
    }
    /// <summary>
    /// Fixes the layout at 5 reels by 3 rows; the three reel arrays are sized by reelXCount, so
    /// each has 5 entries.
    /// </summary>
    public virtual void getMathInfo()
    {
        game.gameMathVersion = "testVersion";
        numbers = new uint[1];
        colors = new uint[1];
        // The socket's gamble handler writes index 0 of rng.gamblePokerColor, so this array must
        // hold at least one element.
        rng.gamblePokerColor = colors;
        strips.reelXCount = 5;
        strips.reelYCount = 3;
        reelData.nowIconIndex = new int[strips.reelXCount];
        reelData.stopIndex = new int[strips.reelXCount];
        reelData.reelLocked = new bool[strips.reelXCount];
    }

    /// <summary>
    /// Returns null: the reel stops come later, when the server's game-start reply fills
    /// rng.baseGameRNG and GET_REEL_RNG is dispatched.
    /// </summary>
    public virtual uint[] getReelRNG()
    {
        PlayerRequestGameStart rngMsg = new PlayerRequestGameStart();
        rngMsg.Type = "PlayerRequestGameStart";
        rngMsg.MathName = functionSet.mathName;
        rngMsg.Credit = game.cash;
        rngMsg.Line = game.line;
        rngMsg.Bet = game.bet;
        rngMsg.Denom = game.denom;
        websocket.SendData(JSONHelper.Serialize(rngMsg));
        // Arms the reply timeout only after the send, so the wait covers this request.
        websocket.setWaitResponse();
        rng.nowShowIndex = 0;
        return null;
    }

    public uint[] getFreeReelRNG()
    {
        rng.nowShowIndex = 0;
        return null;
    }

    /// <summary>
    /// A recovery needs no request; it replays the reel stops already stored in rng.baseGameRNG.
    /// </summary>
    public uint[] getRecoveryReelRNG()
    {
        rng.nowShowIndex = 0;
        return rng.baseGameRNG;
    }

    public uint[] getFreeRecoveryReelRNG()
    {
        rng.nowShowIndex = 0;
        return rng.baseGameRNG;
    }

    public uint[] GetFreeSpinMultipliers()
    {
        PlayerRequestLuckyGameSelect selectMsg = new PlayerRequestLuckyGameSelect();
        selectMsg.Type = "PlayerRequestLuckyGameSelect";
        selectMsg.Credit = game.cash;
        selectMsg.SelectType = "Multiplier";
        selectMsg.SelectIndex = rng.freeGameMultiplierSelect;
        websocket.SendData(JSONHelper.Serialize(selectMsg));
        websocket.setWaitResponse();
        // The selection reply carries no type of its own, so this state decides how it is read:
        // with Multiplier, the numbers are stored as free-game multipliers.
        state.gameSelectState = GameSelectState.Multiplier;
        return null;
    }

    public int[] GetFreeSpinTimes()
    {
        PlayerRequestLuckyGameSelect selectMsg = new PlayerRequestLuckyGameSelect();
        selectMsg.Type = "PlayerRequestLuckyGameSelect";
        selectMsg.Credit = game.cash;
        selectMsg.SelectType = "Times";
        selectMsg.SelectIndex = rng.freeSpinTimeSelect;
        websocket.SendData(JSONHelper.Serialize(selectMsg));
        websocket.setWaitResponse();
        // With Times, the reply is copied into rng.freeSpinTimes and retriggerBase is taken at
        // index freeSpinTimeSelect.
        state.gameSelectState = GameSelectState.Times;
        // Returns the array from an earlier reply, or null before any; this request's reply
        // replaces it later.
        return rng.freeSpinTimes;
    }

    public uint[] getGambleCards()
    {
        rng.gamblePokerNumber = numbers;
        rng.gamblePokerColor = colors;
        return rng.gamblePokerColor;
    }

    public void setRecoveryGambleCards()
    {

    }

    public bool getGambleResult(bool isBlack)
    {
        rng.gambleSelectIsBlack = isBlack;
        PlayerRequestGambleStart gamble = new PlayerRequestGambleStart();
        gamble.Type = "PlayerRequestGambleStart";
        gamble.Credit = Convert.ToInt64(game.cash);
        gamble.Win = Convert.ToInt64(rng.sumWinAmount);

        if (isBlack)
        {
            gamble.Select = "black";
        }
        else
        {
            gamble.Select = "red";
        }
        Debug.Log("gamble.Select=" + gamble.Select);
        websocket.SendData(JSONHelper.Serialize(gamble));
        websocket.setWaitResponse();
        // Holds the result from before this request; the reply to this request overwrites
        // rng.gambleResult when it arrives.
        return rng.gambleResult;
    }

    public void getBaseHistoryWin(int tableID, int lineIndex, uint[] rngs)
    {

    }

    public void getFreeHistoryWin(int tableID, int lineIndex, uint[] rngs)
    {

    }
}
