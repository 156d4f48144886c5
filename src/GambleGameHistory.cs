/// <summary>
/// An empty interface and class; GambleGameHistory holds no data and has only a parameterless
/// constructor.
/// </summary>
public interface IGambleGameHistory
{
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class GambleGameHistory : IGambleGameHistory
{
	public GambleGameHistory()
	{}
}
