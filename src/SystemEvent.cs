/*
 * Groups the system-wide enums for events, sources, codes and commands, along with display labels
 * for the game and platform codes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SystemEvent : MonoBehaviour
{
	/// <summary>
	/// There is one label per GameEventCodes value, in enum order, so a code's int value can index
	/// it.
	/// </summary>
	public static string[] GameEventCodesString = {"遊戲例外錯誤",
		"開分",
		"洗分", 
		"啟動遊戲"};
	
	/// <summary>
	/// Index 0 pairs with PLATFORM_EXCEPTION; the other labels have no enum value here.
	/// </summary>
	public static string[] PlatEventCodesString = {"平台例外錯誤",
		"SRAM Compare Error",
		"SRAM Read/Write Error"};
	
	public enum WebsocketEvents
	{
		INIT_DONE,
	}
	
	public enum EventTypes
	{
		HAND_PAY,
		CASH_OVER,
		CREDIT,
		ERROR_LOCK,
		SERVER_LOCK,
		GAME_SYSTEM_EVENT,
		WEB_SOCKET_ERROR,
	}
	
	public enum EventForms
	{
		GAME,
		PLAT_FORM,
	}
	
	public enum GameEventCodes
	{
		GAME_EXCEPTION = 0,
		ADD_CREDIT,
		WASH_CREDIT,
		GAME_APPLICATION_START,
	}
	
	public enum PlatEventCodes
	{
		PLATFORM_EXCEPTION = 0,
	}
	
	public enum SystemEvents
	{
		OPEN_DEMO_MODE,
		OPEN_AUTO_SPIN_MODE,
		CLOSE_DEMO_MODE,
		INIT_LOG,
		HIDE_IOS_START_BOARD,
		TOTAL_MEMORY,
		HAVE_ERROR,
		HAVE_SERVER_COMMAND,
		CHANGE_GAME_MENU_SET,
		DO_AWARD,
		LOCK_MACHINE,
		CACLUTE_SIGANATURE,
		WEB_SOCKET_CLOSE,
		BACK_BASE_SCENE,
		BACK_FREE_SELECT_SCENE,
		BACK_FREE_SCENE,
		BACK_GAMBLE_SCENE,
	}
}
