/// <summary>
/// Holds one integer connection state for the context-wide singleton; it starts at 0 until
/// assigned.
/// </summary>
public interface IWebsocketState
{
	int ConnectState { get; set; }
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class WebsocketState : IWebsocketState
{
	public WebsocketState()
	{}

	public int ConnectState { get; set; }
}
