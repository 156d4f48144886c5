using System;

/// <summary>
/// The cabinet platform: operator settings, meters, recovery memory and button inputs.
/// </summary>
public interface IPlatFormService
{
	int GetDoubleUpTimesLimit(bool fromPlatform);
	int GetMaxBetMultipleLimit(bool fromPlatform);
	/// <summary>A button's input: 0 pressed, 1 released.</summary>
	int GetButtonInputByID(Byte id);
	/// <summary>Adds value to the named meter.</summary>
	void saveMetersByFieldName(double value, string fieldName);
	void saveBaseGameRecoveryData(IBaseGameRecovery data);
	void saveBaseHistory(IBaseGameHistory data);
	void saveFreeGameRecoveryData(IFreeGameRecovery data);
	void saveSelectRecoveryData(IFreeSelectRecovery data);
	void saveGambleRecoveryData(IGambleRecovery data);
	void updateCurrentGameFlowState(IRecoveryGameState state);
}
