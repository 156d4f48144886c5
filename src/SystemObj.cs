/// <summary>
/// Holds websocket link flags, its offline error code, an admin-server flag and a MessageQueue for
/// server lock commands. The constructor creates the queue, so it starts non-null while the flags
/// start false and the code null.
/// </summary>
public interface ISystemObj
{
	bool IsUseAdminServer { get; set; }
	bool WebsocketReady { get; set; }
	bool websocketOffLine { get; set; }
	string websocketOffLineErrorCode { get; set; }
	MessageQueue serverLockCommands { get; set; }
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class SystemObj : ISystemObj
{
	public SystemObj()
	{
		serverLockCommands = new MessageQueue();
	}

	public bool IsUseAdminServer { get; set; }
	public bool WebsocketReady { get; set; }
	public bool websocketOffLine { get; set; }
	public string websocketOffLineErrorCode { get; set; }
	/// <summary>
	/// Queue of IServerCommandData objects.
	/// </summary>
	public MessageQueue serverLockCommands { get; set; }
}
