/// <summary>
/// Holds operator function settings: a math name, the GameRTP character arrays, three cent limits,
/// and the Denom values with DenomSelection flags.
/// </summary>
public struct CharArray
{
	/// <summary>
	/// CharArray wraps one char array so that several can be held in GameRTPArray.
	/// </summary>
	public char[] GameRTP;
}

public interface IFunctionSetting
{
	string mathName { get; set; }
	/// <summary>
	/// Kept apart from GameRTPArray's own length, and nothing here keeps the two equal.
	/// </summary>
	int GameRTPCount { get; set; }
	CharArray[] GameRTPArray { get; set; }
	double MaxCentLimit { get; set; }
	double MaxDoubleUpCentLimit { get; set; }
	double MaxtHandPayCentLimit { get; set; }
	double[] Denom { get; set; }
	bool[] DenomSelection { get; set; }
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class FunctionSetting : IFunctionSetting
{
	public FunctionSetting()
	{}

	public string mathName { get; set; }
	public int GameRTPCount { get; set; }
	public CharArray[] GameRTPArray { get; set; }
	public double MaxCentLimit { get; set; }
	public double MaxDoubleUpCentLimit { get; set; }
	public double MaxtHandPayCentLimit { get; set; }
	public double[] Denom { get; set; }
	public bool[] DenomSelection { get; set; }
}
