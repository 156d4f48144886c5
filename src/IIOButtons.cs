/*
 * Lists a button reader: a fixed button count, initialisation and the state at a Byte index.
 */
using System;

public interface IIOButtons
{
	int MAX_BTN_NUM { get; }
	int AttendantKeyOutEventHash { get; set; }
	void InitStatus();
	int peekBtnState(Byte index);
}
