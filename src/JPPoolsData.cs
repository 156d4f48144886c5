/*
 * Holds jackpot pool state, the queues of hit and broadcast messages, and the message being shown.
 */
using UnityEngine;
using WebSocketSharp;
using LitJson;

public class JPPoolsData : IJPPoolsData
{
	public JPPoolsData()
	{}
	/// <summary>
	/// The three pool arrays are parallel by index; nothing checks that their lengths match.
	/// </summary>
	public int[]     PoolID  { get; set; }
	public string[]  PoolName{ get; set; }
	public decimal[] PoolAmt { get; set; }
	
	public MessageQueue hitJPQueue{ get; set; }
	public bool showingHitJp { get; set; }
	
	public MessageQueue brocastJPQueue{ get; set; }
	public GameWebSocketServer.ServerRequestJackpotHit currentShowHit { get; set; }
	public GameWebSocketServer.ServerRequestJackpotHitBrocast currentShowJPBrocast { get; set; }
}
