/// <summary>
/// An empty interface and class; CreditMeters has only a parameterless constructor.
/// </summary>
public interface ICreditMeters
{
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class CreditMeters : ICreditMeters
{
	public CreditMeters()
	{}
}
