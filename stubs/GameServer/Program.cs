// Plain stand-in of the game server at the other end of OnlineWebSocket, for trying and testing
// the client on this machine: one account, the settings it holds, random stops and cards.
// Usage: dotnet run --project stubs/GameServer -- ws://127.0.0.1:PORT   (service path /User)
// Typed lines push to every client: jackpot | hit | brocast | info TEXT
// It serves websockets with .NET's HttpListener: websocket-sharp's own server, on .NET, drops a
// connection whose first message arrives while the session opens (its open() calls
// Delegate.BeginInvoke, which .NET does not support), and the client logs in at once.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using Json;
using GameWebSocketServer;

namespace GameServerStandIn
{
    /// <summary>The client's own DES-and-Base64 coding, reached through its protected methods.</summary>
    class Codec : OnlineWebSocket
    {
        public string Encode(string s) { return Encryptor(s); }
        public string Decode(string s) { return Decryptor(s); }
    }

    /// <summary>One connected client.</summary>
    class PlayerSession
    {
        public WebSocket Socket;

        public void Send(string text)
        {
            lock (this)
            {
                Socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(text)), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
            }
        }

        /// <summary>Answers each text message until the client closes.</summary>
        public async void Serve()
        {
            byte[] buffer = new byte[65536];
            StringBuilder text = new StringBuilder();
            try
            {
                while (Socket.State == WebSocketState.Open)
                {
                    WebSocketReceiveResult got = await Socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (got.MessageType == WebSocketMessageType.Close) break;
                    text.Append(Encoding.UTF8.GetString(buffer, 0, got.Count));
                    if (!got.EndOfMessage) continue;
                    string reply = GameServer.Answer(text.ToString());
                    text.Clear();
                    if (reply != null) Send(reply);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("session ended: " + e.Message);
            }
            lock (GameServer.sessions) GameServer.sessions.Remove(this);
        }
    }

    public class GameServer
    {
        const string Account = "player1", Password = "1234";
        static readonly Codec codec = new Codec();
        static readonly Random random = new Random();
        static readonly decimal[] poolAmt = { 5000, 1000, 100 };
        static readonly int[][] strips = MakeStrips();
        static long serialNumber = 0;
        internal static readonly List<PlayerSession> sessions = new List<PlayerSession>();

        /// <summary>Listens for websockets on the url's path /User, e.g. ws://127.0.0.1:18080.</summary>
        public static void Start(string url)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url.Replace("ws://", "http://").TrimEnd('/') + "/");
            listener.Start();
            Thread accept = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = listener.GetContext();
                    if (context.Request.Url.AbsolutePath != "/User" || !context.Request.IsWebSocketRequest)
                    {
                        context.Response.StatusCode = 404;
                        context.Response.Close();
                        continue;
                    }
                    PlayerSession session = new PlayerSession();
                    session.Socket = context.AcceptWebSocketAsync(null).Result.WebSocket;
                    lock (sessions) sessions.Add(session);
                    session.Serve();
                }
            });
            accept.IsBackground = true;
            accept.Start();
        }

        public static void Push(string type)
        {
            RecvType msg;
            if (type == "jackpot")
            {
                lock (poolAmt)
                {
                    for (int i = 0; i < poolAmt.Length; i++) poolAmt[i] += Next(1, 101) / 100m;
                }
                msg = Pools();
            }
            else if (type == "hit") msg = new ServerRequestJackpotHit();
            else if (type == "brocast") msg = new ServerRequestJackpotHitBrocast();
            else if (type.StartsWith("info "))
            {
                ServerRequestInfoMsg info = new ServerRequestInfoMsg();
                info.Success = true;
                info.Msg = type.Substring(5);
                msg = info;
            }
            else
            {
                Console.WriteLine("type: jackpot | hit | brocast | info TEXT");
                return;
            }
            string text = Encode(msg);
            lock (sessions)
            {
                foreach (PlayerSession session in sessions) session.Send(text);
            }
        }

        internal static string Answer(string data)
        {
            string text = codec.Decode(data);
            switch (JSONHelper.Deserialize<RecvType>(text).Type)
            {
                case "PlayerReqestLogin":
                    // The client logs in from its OnOpen handler, and websocket-sharp's client, on
                    // .NET, fails its Connect when a message arrives before that handler returns.
                    Thread.Sleep(100);
                    PlayerReqestLogin login = JSONHelper.Deserialize<PlayerReqestLogin>(text);
                    ServerResponseLogin loginReply = new ServerResponseLogin();
                    if (login.Account != Account || login.Password != Password)
                    {
                        loginReply.ErrCode = "LoginFail";
                        return Encode(loginReply);
                    }
                    LoginMsg m = new LoginMsg();
                    m.PlayerCredit = 100.0;
                    m.Lines = new int[] { 25 };
                    m.Bets = new int[] { 1, 2, 3, 5, 10 };
                    m.CreditLimit = 100000;
                    m.GambleLimit = 500;
                    m.WinLimit = 10000;
                    m.Denoms = new double[] { 0.01, 0.05, 0.1 };
                    loginReply.Success = true;
                    loginReply.Msg = m;
                    loginReply.isUseJackpot = true;
                    loginReply.CurrencyRatio = 1;
                    loginReply.JackpotInfo = Pools();
                    return Encode(loginReply);
                case "PlayerRequestStrip":
                    ServerResponseStrip stripReply = new ServerResponseStrip();
                    stripReply.Success = true;
                    stripReply.Msg = new StripMsg();
                    stripReply.Msg.MathName = "Fruits";
                    stripReply.Msg.RTP = "96";
                    stripReply.Msg.StripCount = strips.Length;
                    stripReply.Msg.Strips = strips;
                    stripReply.Msg.SymbolID = new string[10];
                    for (int i = 0; i < 10; i++) stripReply.Msg.SymbolID[i] = "S" + i;
                    return Encode(stripReply);
                case "PlayerRequestGameStart":
                    ServerResponseGameStart spinReply = new ServerResponseGameStart();
                    spinReply.Success = true;
                    spinReply.Msg = new GameStartMsg();
                    spinReply.Msg.RNG = new uint[5];
                    for (int i = 0; i < 5; i++) spinReply.Msg.RNG[i] = (uint)Next(0, strips[i].Length);
                    spinReply.Msg.WinLines = new List<WinLine>();
                    spinReply.Msg.GameSerialNumber = Interlocked.Increment(ref serialNumber);
                    return Encode(spinReply);
                case "PlayerRequestLuckyGameSelect":
                    PlayerRequestLuckyGameSelect select = JSONHelper.Deserialize<PlayerRequestLuckyGameSelect>(text);
                    bool times = select.SelectType == "Times";
                    ServerResponseLuckyGameSelect selectReply = new ServerResponseLuckyGameSelect();
                    selectReply.Success = true;
                    selectReply.Msg = new SelectMsg();
                    selectReply.Msg.RNG = new uint[5];
                    for (int i = 0; i < 5; i++) selectReply.Msg.RNG[i] = (uint)(times ? Next(5, 21) : Next(1, 6));
                    return Encode(selectReply);
                case "PlayerRequestGambleStart":
                    PlayerRequestGambleStart gamble = JSONHelper.Deserialize<PlayerRequestGambleStart>(text);
                    uint card = (uint)Next(0, 52);
                    string colour = card / 13 % 2 == 0 ? "black" : "red";
                    ServerResponseGambleStart gambleReply = new ServerResponseGambleStart();
                    gambleReply.Success = true;
                    gambleReply.Msg = new GambleMsg();
                    gambleReply.Msg.Card = card;
                    gambleReply.Msg.Result = colour == gamble.Select;
                    return Encode(gambleReply);
                default:
                    Console.WriteLine("unknown message: " + text);
                    return null;
            }
        }

        static string Encode(RecvType msg)
        {
            msg.Type = msg.GetType().Name;
            return codec.Encode(JSONHelper.Serialize(msg));
        }

        static ServerRequestJackpotInfo Pools()
        {
            ServerRequestJackpotInfo pools = new ServerRequestJackpotInfo();
            pools.PoolID = new int[] { 1, 2, 3 };
            pools.PoolName = new string[] { "Grand", "Major", "Minor" };
            lock (poolAmt) pools.PoolAmt = (decimal[])poolAmt.Clone();
            return pools;
        }

        static int Next(int min, int max)
        {
            lock (random) return random.Next(min, max);
        }

        // 5 base strips, then 5 free strips: each symbol 0..9 twice, shuffled.
        static int[][] MakeStrips()
        {
            int[][] all = new int[10][];
            for (int s = 0; s < all.Length; s++)
            {
                all[s] = new int[20];
                for (int i = 0; i < 20; i++) all[s][i] = i % 10;
                for (int i = 19; i > 0; i--)
                {
                    int j = Next(0, i + 1);
                    int t = all[s][i]; all[s][i] = all[s][j]; all[s][j] = t;
                }
            }
            return all;
        }

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: dotnet run --project stubs/GameServer -- ws://127.0.0.1:PORT");
                return 1;
            }
            Start(args[0]);
            Console.WriteLine("GameServer stand-in listening on " + args[0] + "/User; type: jackpot | hit | brocast | info TEXT");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Push(line.Trim());
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
