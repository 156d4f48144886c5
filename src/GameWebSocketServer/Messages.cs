/*
 * Defines the message classes the client and the game server exchange as JSON. Every message
 * derives from RecvType, whose Type string names the message. Replies derive from ServerResponse,
 * which adds Success and ErrCode, and most replies nest their payload in a Msg object. Requests
 * pair with replies for login, strip, game start, lucky-game select and gamble start, while the
 * info and jackpot messages come from the server side.
 */
using System.Collections.Generic;

// The messages OnlineWebSocket and the game server send each other as JSON (LitJson reads and
// writes their public fields); Type names the message's class.
namespace GameWebSocketServer
{
    public class RecvType
    {
        public string Type;
    }

    public class ServerResponse : RecvType
    {
        public bool Success;
        public string ErrCode;
    }

    public class PlayerReqestLogin : RecvType
    {
        public string Account;
        public string Password;
        public string GameID;
        public string WebID;
        public string ClientIP;
        public string GameVer;
    }

    public class ServerResponseLogin : ServerResponse
    {
        public LoginMsg Msg;
        public bool isUseJackpot;
        public double CurrencyRatio;
        /// <summary>
        /// Login reuses the jackpot info message class to carry the pools' starting values.
        /// </summary>
        public ServerRequestJackpotInfo JackpotInfo;
    }

    public class LoginMsg
    {
        public double PlayerCredit;
        /// <summary>
        /// Lines and Bets are lists of choices, and each DefaultLineIndex or DefaultBetIndex points
        /// into its own list.
        /// </summary>
        public int[] Lines;
        public int DefaultLineIndex;
        public int[] Bets;
        public int DefaultBetIndex;
        public double CreditLimit;
        public double GambleLimit;
        public double WinLimit;
        public double[] Denoms;
        public int DefaultDenomIndex;
    }

    public class PlayerRequestStrip : RecvType
    {
        public string GameID;
    }

    public class ServerResponseStrip : ServerResponse
    {
        public StripMsg Msg;
    }

    public class StripMsg
    {
        public string MathName;
        public string RTP;
        public int StripCount;
        /// <summary>
        /// A jagged array with one int array per strip, and each strip can have its own length.
        /// MathStrips keeps these as a List of int arrays.
        /// </summary>
        public int[][] Strips;
        public string[] SymbolID;
    }

    public class PlayerRequestGameStart : RecvType
    {
        public string MathName;
        public double Credit;
        public int Line;
        public int Bet;
        public double Denom;
    }

    public class ServerResponseGameStart : ServerResponse
    {
        public GameStartMsg Msg;
    }

    /// <summary>
    /// Has the same fields as ServerResponseGameStart; only the class differs.
    /// </summary>
    public class ServerResponseGameStartForTest : ServerResponse
    {
        public GameStartMsg Msg;
    }

    public class GameStartMsg
    {
        public uint[] RNG;
        public List<WinLine> WinLines;
        public long GameSerialNumber;
    }

    public class WinLine
    {
        public int SymbolID;
    }

    public class PlayerRequestLuckyGameSelect : RecvType
    {
        public double Credit;
        public string SelectType;
        public int SelectIndex;
    }

    public class ServerResponseLuckyGameSelect : ServerResponse
    {
        public SelectMsg Msg;
    }

    public class SelectMsg
    {
        public uint[] RNG;
    }

    public class PlayerRequestGambleStart : RecvType
    {
        /// <summary>
        /// Credit and Win are long here, while the other requests send Credit as a double.
        /// </summary>
        public long Credit;
        public long Win;
        public string Select;
    }

    public class ServerResponseGambleStart : ServerResponse
    {
        public GambleMsg Msg;
    }

    public class GambleMsg
    {
        public uint Card;
        public bool Result;
    }

    public class ServerRequestInfoMsg : ServerResponse
    {
        public string Msg;
    }

    public class ServerRequestJackpotInfo : RecvType
    {
        public int[] PoolID;
        public string[] PoolName;
        /// <summary>
        /// Amounts use decimal. The three arrays match IJPPoolsData's PoolID, PoolName and PoolAmt
        /// by name and type.
        /// </summary>
        public decimal[] PoolAmt;
    }

    /// <summary>
    /// The jackpot hit messages carry no fields beyond Type.
    /// </summary>
    public class ServerRequestJackpotHit : RecvType
    {
    }

    public class ServerRequestJackpotHitBrocast : RecvType
    {
    }

    /// <summary>
    /// Has no fields; IWebSocket.SendData has an overload that takes it.
    /// </summary>
    public class SendMetersData
    {
    }
}
