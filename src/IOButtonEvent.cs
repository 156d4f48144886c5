/// <summary>
/// Cabinet button presses, dispatched with their status.
/// </summary>
public class IOButtonEvent
{
	public enum InputButtonEvents
	{
		Spin,
		Help,
		StopFifthReel,
		DemoOn,
	}
	public enum ButtonStatus
	{
		PRESSED,
	}
}
