/*
 * Defines an event log record in two forms. The fixed-layout struct is for marshalling and holds a
 * packed timestamp. The interface class holds the same fields plus a context string, and the
 * setData overloads copy fields between the two forms.
 */
using System;
using System.Runtime.InteropServices;

//---------------------------------------------------------------------------//
// struct
//---------------------------------------------------------------------------//
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strEventTime
{
	/// <summary>
	/// The fields are private, so the constructor is the only way to set them. Year takes two bytes
	/// and five byte fields follow, so the struct marshals to 8 bytes with one byte of padding.
	/// </summary>
	private Int16  Year;
	private Byte   Month;
	private Byte   Day;
	private Byte   Hour;
	private Byte   Minute;
	private Byte   Second;
	
	public strEventTime( Int16 Year, Byte Month, Byte Day, Byte Hour, Byte Minute, Byte Second )
	{
		this.Year   = Year;
		this.Month  = Month;
		this.Day    = Day;
		this.Hour   = Hour;
		this.Minute = Minute;
		this.Second = Second;
	}
	
	/// <summary>
	/// Year is unpadded and the other parts use two digits, with two spaces before the time. Hour
	/// 9, Minute 5, Second 0 gives 09:05:00, and a default value prints 0/00/00  00:00:00.
	/// </summary>
	public override string ToString()
	{
		return Year.ToString() + "/" + 
			   Month.ToString("d2") + "/" + 
			   Day.ToString("d2") + "  " + 
			   Hour.ToString("d2") + ":" +
			   Minute.ToString("d2") + ":" +
			   Second.ToString("d2");
	}
}
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strTotalEvent
{
	/// <summary>
	/// Four ints followed by the 8-byte time give a 24-byte marshalled layout. Field order must
	/// stay as it is.
	/// </summary>
	public int EventType;
	public int EventForm;
	public int EventCode;
	public int EventValue;
	public strEventTime EventTime;

	public strTotalEvent( int EventType, 
		                  int EventForm,
						  int EventCode,
						  int EventValue,
						  strEventTime EventTime )
	{
		this.EventType    = EventType;
		this.EventForm    = EventForm;
		this.EventCode    = EventCode;
		this.EventValue   = EventValue;
		this.EventTime    = EventTime;
	}
	
	/// <summary>
	/// This mutates the instance in place. Called on a copy, such as one returned by a property
	/// getter, it changes only that copy.
	/// </summary>
	public void setData( ITotalEvent data )
	{
		this.EventType    = data.EventType;
		this.EventForm    = data.EventForm;
		this.EventCode    = data.EventCode;
		this.EventValue   = data.EventValue;
		this.EventTime    = data.EventTime;
	}
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class TotalEvent : ITotalEvent
{
	public TotalEvent()
	{
		
	}
	public int EventType { get; set; }
	public int EventForm { get; set; }
	public int EventCode { get; set; }
	public int EventValue { get; set; }
	/// <summary>
	/// The struct has no matching field and neither setData overload copies this, so it keeps its
	/// earlier value.
	/// </summary>
	public string EventContext { get; set; }
	/// <summary>
	/// The getter returns a copy of the struct, so changing the returned value does not update the
	/// stored time.
	/// </summary>
	public strEventTime EventTime { get; set; }

	public void setData( ITotalEvent data )
	{
		EventType    = data.EventType;
		EventForm    = data.EventForm;
		EventCode    = data.EventCode;
		EventValue   = data.EventValue;
		EventTime    = data.EventTime;
	}

	public void setData( strTotalEvent data )
	{
		EventType    = data.EventType;
		EventForm    = data.EventForm;
		EventCode    = data.EventCode;
		EventValue   = data.EventValue;
		EventTime    = data.EventTime;
	}
}
