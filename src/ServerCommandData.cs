/// <summary>
/// Pairs a GamesEvent.GameEvents value with a web page ID; SystemObj's serverLockCommands queue is
/// documented to hold objects of this type.
/// </summary>
public interface IServerCommandData
{
	GamesEvent.GameEvents eventType { get; set; }
	int webPageID { get; set; }
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class ServerCommandData : IServerCommandData
{
	public ServerCommandData()
	{}

	public GamesEvent.GameEvents eventType { get; set; }
	public int webPageID { get; set; }
}
