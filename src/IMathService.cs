/// <summary>
/// The game's math: reel stops, free-spin picks and gamble results, asked of the game server.
/// </summary>
public interface IMathService
{
	bool demoModeOn { get; set; }
	string demoModeType { get; set; }
	void connect();
	uint[] getReelRNG();
	uint[] getFreeReelRNG();
	uint[] getRecoveryReelRNG();
	uint[] getFreeRecoveryReelRNG();
	uint[] GetFreeSpinMultipliers();
	int[] GetFreeSpinTimes();
	bool getGambleResult(bool isBlack);
}
