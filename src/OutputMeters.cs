/*
 * Keeps the credit-out meter in two forms: a fixed-layout struct for marshalling and an interface
 * class. The constructors and setData overloads copy both fields between these forms.
 */
using System.Runtime.InteropServices;

//---------------------------------------------------------------------------//
// struct
//---------------------------------------------------------------------------//
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct strOutputMeters
{
	/// <summary>
	/// Field order and Pack = 4 fix the marshalled layout, so reordering or adding fields changes
	/// it.
	/// </summary>
	public ulong CreditOut;
	/// <summary>
	/// By default a bool marshals as 4 bytes, so with the 8-byte CreditOut the struct marshals to
	/// 12 bytes.
	/// </summary>
	public bool CreditOutPushing;

	public strOutputMeters( IOutputMeters data )
	{
		CreditOut = data.CreditOut;
		CreditOutPushing = data.CreditOutPushing;
	}

	public strOutputMeters( ulong CreditOut, bool CreditOutPushing )
	{
		this.CreditOut = CreditOut;
		this.CreditOutPushing = CreditOutPushing;
	}
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class OutputMeters : IOutputMeters
{
	public OutputMeters()
	{}
	
	//**************************************************************************
	// CreditOut
	//**************************************************************************
	public ulong CreditOut { get; set; }
	
	//**************************************************************************
	// CreditOutPushing
	//**************************************************************************
	public bool CreditOutPushing { get; set; }
	
	/// <summary>
	/// Both overloads copy the same two fields. The struct argument arrives as a value copy, so the
	/// caller's struct is untouched.
	/// </summary>
	public void setData( IOutputMeters data )
	{
		CreditOut = data.CreditOut;
		CreditOutPushing = data.CreditOutPushing;
	}

	public void setData( strOutputMeters data )
	{
		CreditOut = data.CreditOut;
		CreditOutPushing = data.CreditOutPushing;
	}
}
