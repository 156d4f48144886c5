// Plain stand-in of the cabinet platform (a device that can't be had here): it keeps in memory a
// copy of each record handed to a save call and of the flow state, adds to named meters, holds
// the operator's settings and reports each button released unless pressed.
using System;
using System.Collections.Generic;
using System.Reflection;

public class PlatFormService : IPlatFormService
{
	private readonly HashSet<Byte> pressed = new HashSet<Byte>();

	public int doubleUpTimesLimit = 5;
	public int maxBetMultipleLimit = 5;
	public readonly Dictionary<string, double> meters = new Dictionary<string, double>();
	/// <summary>The last record of each kind handed to a save call, by its interface.</summary>
	public readonly Dictionary<Type, object> records = new Dictionary<Type, object>();

	public int GetDoubleUpTimesLimit(bool fromPlatform) { return doubleUpTimesLimit; }
	public int GetMaxBetMultipleLimit(bool fromPlatform) { return maxBetMultipleLimit; }

	public int GetButtonInputByID(Byte id) { return pressed.Contains(id) ? 0 : 1; }

	public void SetButton(Byte id, bool isPressed)
	{
		if (isPressed) pressed.Add(id);
		else pressed.Remove(id);
	}

	public void saveMetersByFieldName(double value, string fieldName)
	{
		double meter;
		meters.TryGetValue(fieldName, out meter);
		meters[fieldName] = meter + value;
	}

	public void saveBaseGameRecoveryData(IBaseGameRecovery data) { keep<IBaseGameRecovery>(data); }
	public void saveBaseHistory(IBaseGameHistory data) { keep<IBaseGameHistory>(data); }
	public void saveFreeGameRecoveryData(IFreeGameRecovery data) { keep<IFreeGameRecovery>(data); }
	public void saveSelectRecoveryData(IFreeSelectRecovery data) { keep<IFreeSelectRecovery>(data); }
	public void saveGambleRecoveryData(IGambleRecovery data) { keep<IGambleRecovery>(data); }
	public void updateCurrentGameFlowState(IRecoveryGameState state) { keep<IRecoveryGameState>(state); }

	private void keep<T>(T data)
	{
		records[typeof(T)] = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(data, null);
	}
}
