/*
 * Checks button edge reporting through the platform service of a fresh Game, and copies between
 * the event and meter classes and their record structs. A button read seems to consume the change
 * it reports, so each button assertion depends on the reads before it.
 */
using Xunit;

/// <summary>Jobs 27 and 28: the cabinet buttons and the event and meter records.</summary>
public class RecordTests
{
	[Fact]
	public void ButtonStateIsReportedOnlyWhenItChanged()
	{
		Game g = new Game();
		IIOButtons buttons = g.Get<IIOButtons>();
		PlatFormService plat = (PlatFormService)g.Get<IPlatFormService>();
		// The test expects 2 for no change, 0 for a new press and 1 for a new release; a second
		// read straight after the press gives 2 again.
		Assert.Equal(2, buttons.peekBtnState(3));
		plat.SetButton(3, true);
		Assert.Equal(0, buttons.peekBtnState(3));
		Assert.Equal(2, buttons.peekBtnState(3));
		// Button 4 was never set, so pressing button 3 must not change what it reports.
		Assert.Equal(2, buttons.peekBtnState(4));
		plat.SetButton(3, false);
		Assert.Equal(1, buttons.peekBtnState(3));
	}

	[Fact]
	public void RecordsCopyTheirFieldsButNotTheEventContext()
	{
		strEventTime time = new strEventTime(2024, 3, 5, 7, 9, 2);
		Assert.Equal("2024/03/05  07:09:02", time.ToString());

		TotalEvent source = new TotalEvent { EventType = 1, EventForm = 2, EventCode = 3, EventValue = 4, EventContext = "new", EventTime = time };
		// The target's context is set beforehand so the test can show that setData keeps it while
		// copying the four numbers and the time.
		TotalEvent copy = new TotalEvent { EventContext = "kept" };
		copy.setData(source);
		Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { copy.EventType, copy.EventForm, copy.EventCode, copy.EventValue });
		Assert.Equal("kept", copy.EventContext);
		Assert.Equal("2024/03/05  07:09:02", copy.EventTime.ToString());

		// This is a round trip through the record struct, and only the four numeric fields are
		// checked on the way back.
		strTotalEvent record = new strTotalEvent();
		record.setData(source);
		TotalEvent back = new TotalEvent();
		back.setData(record);
		Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { back.EventType, back.EventForm, back.EventCode, back.EventValue });

		OutputMeters meters = new OutputMeters();
		meters.setData(new strOutputMeters(7, true));
		OutputMeters meterCopy = new OutputMeters();
		// The meter goes from class to struct to class, so the count 7 and the pushing flag must
		// survive both conversions.
		meterCopy.setData(new strOutputMeters(meters));
		Assert.Equal(7UL, meterCopy.CreditOut);
		Assert.True(meterCopy.CreditOutPushing);
	}
}
