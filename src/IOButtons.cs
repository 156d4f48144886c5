/*
 * Detects changes on 17 buttons by comparing each platform read with the value last seen.
 */
using System;
using System.Linq;

public class IOButtons : IIOButtons
{
	public static readonly int _MAX_BTN_NUM = 17;
	public readonly Byte PressedButton = 0x00;
	public readonly Byte ReleasedButton = 0x01;
	public int[] status = Enumerable.Repeat(1, _MAX_BTN_NUM).ToArray();

	[Inject]
	public IPlatFormService platForm{get;set;}

	public int MAX_BTN_NUM
	{
		get { return _MAX_BTN_NUM; }
	}
	public int AttendantKeyOutEventHash { get; set; }

	public void InitStatus()
	{ }
	
	public int peekBtnState(Byte index)
	{
		int btn = platForm.GetButtonInputByID( index );
		if( status[index] != btn )
		{
			status[index] = btn;
			return btn;
		}
		// A return of 2 means no change. status starts at 1, so a first reading of 1 also returns
		// 2. An index of 17 or more throws.
		return 2;
	}
}
