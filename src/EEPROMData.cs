/// <summary>
/// Plain holder for the machine ID, game ID and game signature bytes.
/// </summary>
public class EEPROMData : IEEPROMData
{
	public EEPROMData()
	{}
	public ulong MachineID { get; set; }
	public ulong GameID { get; set; }
	public byte[] GameDomSignature { get; set; }
}
