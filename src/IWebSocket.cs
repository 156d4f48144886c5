using GameWebSocketServer;

/// <summary>
/// The link to the game server.
/// </summary>
public interface IWebSocket
{
	void connect(string ServerIP);
	void SendData(string data);
	void SendData(SendMetersData data);
	void setWaitResponse();
	void responseState(int webPageID, string type, bool scuccess, string msg);
}
