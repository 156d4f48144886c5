using UnityEngine;

public interface ILogService
{
	void Log(object message);
}

/// <summary>
/// Writes the game's log lines with Debug.Log.
/// </summary>
public class LogService : ILogService
{
	public void Log(object message)
	{
		Debug.Log(message);
	}
}
