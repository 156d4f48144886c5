/*
 * Lists the pay-line display commands, such as hiding, showing and flickering lines. The
 * MonoBehaviour class only serves as a container for the enum.
 */
using UnityEngine;
using UnityEngine.UI;

public class LineEvent : MonoBehaviour
{
	public enum LineEvents
	{
		HIDE_ALL_LINE,
		SHOW_SINGLE_LINE,
		SHOW_EXPECT_LINE,
		SHOW_ALL_LINES,
		SHOW_LINE,
		FLICKER_ALL_THE_TIME,
		FLICKER_ONCE,
		FLICKER_ONE_TIME,
		FLICKER_ONE_TIME_DONE,
		FLICKER_THREE_TIME,
		FLICKER_THREE_TIME_DONE,
		START_PLAY_WILD_ANIMATION,
		HISTORY_SHOW_ONE_LINE,
		HISTORY_LOOP_LINES,
		QUICK_FLICKER_ONE_TIME
	}
}
