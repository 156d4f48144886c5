/// <summary>
/// Holds the player's login and session values in settable properties, bound as a singleton by the
/// context; StartCommand fills account, password, web ID, IP and game ID. Unset strings stay null,
/// the jackpot flag false and the ratio zero.
/// </summary>
public interface IPlayerData
{
	string playerAccount { get; set; }
	string playerPassword { get; set; }
	string playGameID { get; set; }
	string playerWebID { get; set; }
	string playerIP { get; set; }
	bool playerIsUseJackpot { get; set; }
	double playerCurrencyRatio { get; set; }
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class PlayerData : IPlayerData
{
	public PlayerData()
	{}

	public string playerAccount { get; set; }
	public string playerPassword { get; set; }
	public string playGameID { get; set; }
	public string playerWebID { get; set; }
	public string playerIP { get; set; }
	public bool playerIsUseJackpot { get; set; }
	public double playerCurrencyRatio { get; set; }
}
