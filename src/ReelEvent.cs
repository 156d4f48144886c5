using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the reel event enum only.
/// </summary>
public class ReelEvent:MonoBehaviour
{
	public enum ReelEvents
	{
		CHANGE_ICON,
		ALL_STOP_CHANGE_ICON,
		GET_REEL_RNG,
		STOP_RELL_ONE_BY_ONE,
		TOUCH_STOP_ONE_RELL,
		STOP_RELL_ONE_BY_ONE_AND_SLOW,
		STOP_ALL_RELL,
		ON_REEL_IS_STOPED,
		BEFORE_SHOW_WIN,
		START_SHOW_WIN_LINE,
		SHOW_WIN_LINE,
		START_SHOW_HISTORY_WIN_LINE,
		REEL_ADD_SYMBOL,
		REEL_ADD_SYMBOL_OVER,
		REEL_LOCK,
		// A value of its own: ChangeStateCommand compares it by value with other enums.
		SHOW_FREE_WIN_DONE = 200
	}
}
