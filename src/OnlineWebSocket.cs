#define DebugMode
using static GamesEvent;
using static ReelEvent;
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using strange.extensions.pool.api;
using static SystemEvent;
using System;
using System.Security.Cryptography;
using System.Threading;
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using Json;
using LitJson;
using System.Collections;
using GameWebSocketServer;

public class OnlineWebSocket : IWebSocket
{
    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject contextView { get; set; }
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { get; set; }
    [Inject]
    public IWebsocketState ws_state { get; set; }
    [Inject]
    public ILogService log { get; set; }
    [Inject]
    public ICommandLinDefine command { get; set; }
    [Inject]
    public IEEPROMData EEPromData { get; set; }
    [Inject]
    public ICreditMeters creditMetersData { get; set; }
    [Inject]
    public IGameData game { get; set; }
    [Inject]
    public IPlayerData player { get; set; }
    [Inject]
    public IFunctionSetting functionSet { get; set; }
    [Inject]
    public IMathStrips strips { get; set; }
    [Inject]
    public IMathRNG rng { get; set; }
    [Inject]
    public IGameObj objs { get; set; }
    [Inject]
    public IGameState state { get; set; }
    [Inject]
    public ISystemObj systemobj { get; set; }
    [Inject]
    public IJPPoolsData jpPools { get; set; }
    [Inject]
    public IPlatFormService plat { get; set; }

    protected MonoBehaviour root;
    protected IEnumerator loop;
    protected IEnumerator sendLoop;
    protected WebSocketSharp.WebSocket ws;
    protected AesManaged myAes;
    protected bool disposed = false;
    public Thread myThread;
    protected volatile bool _shouldStop;
    protected MessageQueue sendQueue;
    protected MessageQueue dataQueue;
    public bool m_isLogin = false;
    public bool m_isReady = false;
    public bool m_CanSendMeters = true;
    protected bool connecting;
    protected float waitTime = 0;
    protected bool waitResponse = false;
    protected float waitTimeLimit = 60f;

#if DebugMode
    protected string key = string.Empty;
#endif

    public void connect(string ServerIP)
    {
        ws = new WebSocketSharp.WebSocket(ServerIP + "/User");
        ws.WaitTime = TimeSpan.FromSeconds(10);
        ws.OnOpen += OnOpen;
        ws.OnClose += OnClose;
        ws.OnError += OnError;
        ws.OnMessage += OnMessage;
        sendQueue = new MessageQueue();
        dataQueue = new MessageQueue();
        myAes = new AesManaged();
        ws_state.ConnectState = 0;
        systemobj.WebsocketReady = false;
        ws.Connect();
        dispatcher.Dispatch(SystemEvents.INIT_LOG, "OnlineWebSocket ws.connect()");

        root = contextView.GetComponent<GameBootstrap>();
        loop = responseThreadMathod();
        root.StartCoroutine(loop);
    }
    // Dispose() calls Dispose(true)
    public void Dispose()
    {
        if (systemobj.IsUseAdminServer)
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!disposed)
        {
            if (ws != null)
            {
                ws.Close();
            }
            ws = null;
            myAes = null;
            disposed = true;
        }
    }

    ~OnlineWebSocket()
    {
        // Finalizer calls Dispose(false)
        Dispose(false);
    }

    IEnumerator responseThreadMathod()
    {
        while (!_shouldStop)
        {
            if (dataQueue.Count() > 0)
            {
                string temp = Decryptor((string)dataQueue.Dequeue());
                RecvType msg = JSONHelper.Deserialize<RecvType>(temp);
                switch (msg.Type)
                {
                    case "ServerResponseLogin":
                        ServerResponseLogin loginData = JsonMapper.ToObject<ServerResponseLogin>(temp);
                        dispatcher.Dispatch(SystemEvents.INIT_LOG, "Login " + loginData.Success);
                        if (loginData.Success)
                        {
                            // Cleared first: initGameSetting starts the wait for the strips.
                            waitResponse = false;
                            initGameSetting(loginData);
                        }
                        else
                        {
                            OnClose(loginData.ErrCode);
                            dispatcher.Dispatch(SystemEvents.INIT_LOG, loginData.ErrCode);
                        }
                        break;
                    case "ServerResponseStrip":
                        ServerResponseStrip stripsData = JsonMapper.ToObject<ServerResponseStrip>(temp);
                        dispatcher.Dispatch(SystemEvents.INIT_LOG, "Math " + stripsData.Success);
                        if (stripsData.Success)
                        {
                            initStrips(stripsData);
                            waitResponse = false;
                        }
                        else
                        {
                            OnClose(stripsData.ErrCode);
                            dispatcher.Dispatch(SystemEvents.INIT_LOG, stripsData.ErrCode);
                        }

                        break;
                    case "ServerResponseGameStart":
                        ServerResponseGameStart rngData = JSONHelper.Deserialize<ServerResponseGameStart>(temp);
                        if (rngData.Success)
                        {
                            getRNG(rngData);
                            waitResponse = false;
                        }
                        else
                        {
                            OnClose(rngData.ErrCode);
                            systemobj.websocketOffLineErrorCode = rngData.ErrCode;
                            dispatcher.Dispatch(SystemEvents.INIT_LOG, rngData.ErrCode);
                        }
                        break;
                    case "ServerResponseGameStartForTest":
                        ServerResponseGameStartForTest testRngData = JSONHelper.Deserialize<ServerResponseGameStartForTest>(temp);
                        if (testRngData.Success)
                        {
                            getTestRNG(testRngData);
                            waitResponse = false;
                        }
                        else
                        {
                            OnClose(testRngData.ErrCode);
                            systemobj.websocketOffLineErrorCode = testRngData.ErrCode;
                            dispatcher.Dispatch(SystemEvents.INIT_LOG, testRngData.ErrCode);
                        }
                        break;
                    case "ServerResponseLuckyGameSelect":
                        ServerResponseLuckyGameSelect selectData = JsonMapper.ToObject<ServerResponseLuckyGameSelect>(temp);
                        if (selectData.Success)
                        {
                            getSelectRNG(selectData);
                            waitResponse = false;
                        }
                        else
                        {
                            OnClose(selectData.ErrCode);
                            dispatcher.Dispatch(SystemEvents.INIT_LOG, selectData.ErrCode);
                        }
                        break;
                    case "ServerResponseGambleStart":
                        ServerResponseGambleStart gamble = JSONHelper.Deserialize<ServerResponseGambleStart>(temp);
                        if (gamble.Success)
                        {
                            getGambleRNG(gamble);
                            waitResponse = false;
                        }
                        else
                        {
                            OnClose(gamble.ErrCode);
                            dispatcher.Dispatch(SystemEvents.INIT_LOG, gamble.ErrCode);
                        }
                        break;
                    case "ServerRequestInfoMsg":
                        ServerRequestInfoMsg info = JSONHelper.Deserialize<ServerRequestInfoMsg>(temp);
                        if (info.Success)
                        {
                            getServerInfo(info);
                        }
                        else
                        {
                            OnClose(info.ErrCode);
                            dispatcher.Dispatch(SystemEvents.INIT_LOG, info.ErrCode);
                        }
                        break;
                    case "ServerRequestJackpotInfo":
                        ServerRequestJackpotInfo pools = JsonMapper.ToObject<ServerRequestJackpotInfo>(temp);
                        getPoolDatas(pools);
                        break;
                    case "ServerRequestJackpotHit":
                        ServerRequestJackpotHit hitData = JSONHelper.Deserialize<ServerRequestJackpotHit>(temp);
                        getJPHitData(hitData);
                        break;
                    case "ServerRequestJackpotHitBrocast":
                        ServerRequestJackpotHitBrocast brocast = JSONHelper.Deserialize<ServerRequestJackpotHitBrocast>(temp);
                        getJPHitBrocastData(brocast);
                        break;
                }
            }
            if (waitResponse)
            {
                waitTime -= 0.5f;
                if (waitTime <= 0)
                {
                    OnClose("Server no response."); //time out ,reset
                }
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    public void RequestStop()
    {
        _shouldStop = true;
    }

    protected void OnOpen(object sender, System.EventArgs e)
    {
        ws_state.ConnectState = 2;
        systemobj.WebsocketReady = true;
        dispatcher.Dispatch(SystemEvents.INIT_LOG, "ws OnOpen");

        PlayerReqestLogin login = new PlayerReqestLogin();
        login.Type = "PlayerReqestLogin";
        login.Account = player.playerAccount;
        login.Password = player.playerPassword;
        login.GameID = player.playGameID;
        login.WebID = player.playerWebID;
        login.ClientIP = player.playerIP;
        login.GameVer = "V.1";
        SendData(JSONHelper.Serialize(login));
        setWaitResponse();
    }

    public void setWaitResponse()
    {
        waitResponse = true;
        waitTime = waitTimeLimit;
    }

    protected void OnMessage(object sender, WebSocketSharp.MessageEventArgs e)
    {
        dataQueue.Enqueue(e.Data);
    }

    public void responseState(int webPageID, string type, bool scuccess, string msg)
    {

    }

    protected void OnClose()
    {
        ws_state.ConnectState = 0;
        systemobj.WebsocketReady = false;
        m_isLogin = false;
        m_isReady = false;
        sendQueue.Clear();
        dataQueue.Clear();
        systemobj.websocketOffLine = true;
    }
    protected void OnClose(string errorMsg)
    {
        ws_state.ConnectState = 0;
        systemobj.WebsocketReady = false;
        m_isLogin = false;
        m_isReady = false;
        sendQueue.Clear();
        dataQueue.Clear();
        systemobj.websocketOffLine = true;
        systemobj.websocketOffLineErrorCode = errorMsg;
        waitResponse = false;
    }
    protected void OnClose(object sender, WebSocketSharp.CloseEventArgs e)
    {
        ws_state.ConnectState = 0;
        systemobj.WebsocketReady = false;
        m_isLogin = false;
        m_isReady = false;
        sendQueue.Clear();
        dataQueue.Clear();
        systemobj.websocketOffLine = true;
        systemobj.websocketOffLineErrorCode = "Link OnClose";
    }

    protected void OnError(object sender, WebSocketSharp.ErrorEventArgs e)
    {
        ws_state.ConnectState = 0;
        systemobj.WebsocketReady = false;
        m_isLogin = false;
        m_isReady = false;
        sendQueue.Clear();
        dataQueue.Clear();
        systemobj.websocketOffLine = true;
        systemobj.websocketOffLineErrorCode = "Link OnError";
    }


    public void SendData(SendMetersData data)
    {
    }

    public void SendData(string data)
    {
        ws.Send(Encryptor(data));
    }

    protected virtual void initGameSetting(ServerResponseLogin loginData)
    {
        game.cash = loginData.Msg.PlayerCredit;
        game.lineList = loginData.Msg.Lines;
        game.lineIndex = (byte)loginData.Msg.DefaultLineIndex;
        game.line = game.lineList[game.lineIndex];
        game.betList = loginData.Msg.Bets;
        game.betIndex = (byte)loginData.Msg.DefaultBetIndex;
        game.bet = game.betList[game.betIndex] * game.line;

        functionSet.MaxCentLimit = loginData.Msg.CreditLimit;
        functionSet.MaxDoubleUpCentLimit = loginData.Msg.GambleLimit;
        functionSet.MaxtHandPayCentLimit = loginData.Msg.WinLimit;

        functionSet.Denom = loginData.Msg.Denoms;
        game.denomIndex = System.Convert.ToByte(loginData.Msg.DefaultDenomIndex);
        game.denom = functionSet.Denom[game.denomIndex];
        game.credit = System.Convert.ToInt64(Math.Floor(Math.Round(game.cash / Math.Round(game.denom, 3), 4)));

        functionSet.DenomSelection = new bool[functionSet.Denom.Length];
        for (byte i = 0; i < functionSet.DenomSelection.Length; i++)
        {
            functionSet.DenomSelection[i] = true;
        }

        game.gambleMaxTimesLimit = (byte)plat.GetDoubleUpTimesLimit(false);
        game.gambleTimesLimit = game.gambleMaxTimesLimit;
        game.gambleWinLimit = Convert.ToUInt64(Math.Round(functionSet.MaxDoubleUpCentLimit / Math.Round(game.denom, 3), 4));

        player.playerIsUseJackpot = loginData.isUseJackpot;
        player.playerCurrencyRatio = loginData.CurrencyRatio;
        if (loginData.JackpotInfo != null)
        {
            jpPools.PoolID = loginData.JackpotInfo.PoolID;
            jpPools.PoolName = loginData.JackpotInfo.PoolName;
            jpPools.PoolAmt = loginData.JackpotInfo.PoolAmt;
        }

        PlayerRequestStrip stripsData = new PlayerRequestStrip();
        stripsData.Type = "PlayerRequestStrip";
        stripsData.GameID = game.gameID;
        SendData(JSONHelper.Serialize(stripsData));
        dispatcher.Dispatch(GameEvents.GET_BUNDLE);
        setWaitResponse();
    }

    protected virtual void initStrips(ServerResponseStrip stripsData)
    {
        functionSet.mathName = stripsData.Msg.MathName;
        functionSet.GameRTPCount = 1;
        functionSet.GameRTPArray = new CharArray[functionSet.GameRTPCount];
        functionSet.GameRTPArray[0].GameRTP = stripsData.Msg.RTP.ToCharArray();
        byte stripsLength = (byte)(stripsData.Msg.StripCount / 2);
        for (byte i = 0; i < stripsLength; i++)
        {
            strips.baseGameStripList.Add(stripsData.Msg.Strips[i]);
            strips.freeGameStripList.Add(stripsData.Msg.Strips[i + stripsLength]);
        }
        strips.strSymbolID = stripsData.Msg.SymbolID;
        objs.strips = true;
    }

    protected virtual void getRNG(ServerResponseGameStart rngData)
    {
        rng.baseGameRNG = rngData.Msg.RNG;
        rng.winLineDatas = rngData.Msg.WinLines;
        rng.gameSeqNum = rngData.Msg.GameSerialNumber;
        rng.waitRNG = false;
        dispatcher.Dispatch(ReelEvents.GET_REEL_RNG);
    }

    protected virtual void getTestRNG(ServerResponseGameStartForTest rngData)
    {
        rng.baseGameRNG = rngData.Msg.RNG;
        rng.winLineDatas = rngData.Msg.WinLines;
        rng.gameSeqNum = rngData.Msg.GameSerialNumber;
        rng.waitRNG = false;
        dispatcher.Dispatch(ReelEvents.GET_REEL_RNG);
    }

    protected void getSelectRNG(ServerResponseLuckyGameSelect select)
    {
        if (state.gameSelectState == GameSelectState.Multiplier)
        {
            rng.freeGameMultipliers = select.Msg.RNG;
            dispatcher.Dispatch(DrawEvents.SHOW_INGOT_SELECTED);
        }
        else  //GameState.Times
        {
            rng.freeSpinTimes = new int[select.Msg.RNG.Length];
            for (byte i = 0; i < select.Msg.RNG.Length; i++)
            {
                rng.freeSpinTimes[i] = (int)select.Msg.RNG[i];
            }
            rng.retriggerBase = rng.freeSpinTimes[rng.freeSpinTimeSelect];
            dispatcher.Dispatch(DrawEvents.SHOW_COIN_SELECTED);
        }
    }

    protected void getGambleRNG(ServerResponseGambleStart gamble)
    {
        rng.gamblePokerColor[0] = gamble.Msg.Card;
        rng.gambleResult = gamble.Msg.Result;
        Debug.Log("card=" + gamble.Msg.Card + ",Result=" + gamble.Msg.Result);

        dispatcher.Dispatch(GameEvents.ON_GET_GAMBLE_WIN_RESULT);
    }

    protected void getServerInfo(ServerRequestInfoMsg info)
    {
        dispatcher.Dispatch(SystemEvents.INIT_LOG, "ServerRequestInfoMsg:" + info.Msg);
    }

    protected void getPoolDatas(ServerRequestJackpotInfo pools)
    {
        jpPools.PoolID = pools.PoolID;
        jpPools.PoolName = pools.PoolName;
        jpPools.PoolAmt = pools.PoolAmt;
        dispatcher.Dispatch(GameEvents.ON_GET_JP_POOL);
    }

    protected void getJPHitData(ServerRequestJackpotHit hitData)
    {
        if (jpPools.hitJPQueue == null)
        {
            jpPools.hitJPQueue = new MessageQueue();
        }
        jpPools.hitJPQueue.Enqueue(hitData);
        dispatcher.Dispatch(GameEvents.ON_GET_HIT_JP);
    }

    protected void getJPHitBrocastData(ServerRequestJackpotHitBrocast brocast)
    {
        if (jpPools.brocastJPQueue == null)
        {
            jpPools.brocastJPQueue = new MessageQueue();
        }
        jpPools.brocastJPQueue.Enqueue(brocast);
        dispatcher.Dispatch(GameEvents.ON_GET_JP_BROCAST);
    }

    protected string Encryptor(string data)
    {
        byte[] toEncryptArray = Encoding.UTF8.GetBytes(data);

        byte[] passArray = Encoding.ASCII.GetBytes("<ENCRYPTION_PASSWORD>");
        byte[] vecArray = Encoding.ASCII.GetBytes("<ENCRYPTION_VECTOR>");
        MD5CryptoServiceProvider myHashMD5 = new MD5CryptoServiceProvider();
        byte[] onlinePass = convert16To8ByteXor(myHashMD5.ComputeHash(passArray));
        byte[] onlineVec = convert16To8ByteXor(myHashMD5.ComputeHash(vecArray));

        DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
        ICryptoTransform desEncrypt = DES.CreateEncryptor(onlinePass, onlineVec);
        byte[] encrypted = desEncrypt.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        Console.WriteLine("En= " + encrypted);
        return Convert.ToBase64String(encrypted);
    }

    protected string Decryptor(string data)
    {
        byte[] toDecryptArray = Convert.FromBase64String(data);

        byte[] passArray = Encoding.ASCII.GetBytes("<ENCRYPTION_PASSWORD>");
        byte[] vecArray = Encoding.ASCII.GetBytes("<ENCRYPTION_VECTOR>");
        MD5CryptoServiceProvider myHashMD5 = new MD5CryptoServiceProvider();
        byte[] onlinePass = convert16To8ByteXor(myHashMD5.ComputeHash(passArray));
        byte[] onlineVec = convert16To8ByteXor(myHashMD5.ComputeHash(vecArray));

        DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
        ICryptoTransform desDecrypt = DES.CreateDecryptor(onlinePass, onlineVec);
        byte[] decrypted = desDecrypt.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
        Console.WriteLine("Dec= " + decrypted);
        return Encoding.UTF8.GetString(decrypted);
    }
    public byte[] convert16To8ByteXor(byte[] byteToConvert16)
    {
        byte[] byteOut8 = new byte[8];
        for (int i = 0; i < byteToConvert16.Length / 2; i++)
        {
            byteOut8[i] = (byte)(byteToConvert16[i] ^ byteToConvert16[i + 8]);
        }

        return byteOut8;
    }
}
