/*
 * Holds one base-game record: the credit meters, win, bet, denom, line, reel numbers and time.
 * backupData takes a snapshot of these values into a private copy, and resetData writes that copy
 * back so the record can be rolled back to the last snapshot. If resetData is called before any
 * backupData, the values stay as they are.
 */
using System;

public interface IBaseGameHistory
{
	UInt64 addCredit { get; set; }
	UInt64 washCredit { get; set; }
	UInt64 beforeCredit { get; set; }
	UInt64 credit { get; set; }
	UInt32 win { get; set; }
	UInt32 bet { get; set; }
	double denom { get; set; }
	Byte line { get; set; }
	uint[] rng { get; set; }
	char[] time { get; set; }
	void backupData();
	void resetData();
}

//---------------------------------------------------------------------------//
// class
//---------------------------------------------------------------------------//
public class BaseGameHistory : IBaseGameHistory
{
	/// <summary>
	/// Holds the last snapshot. It stays null until backupData runs, and resetData checks for that
	/// null.
	/// </summary>
	private BaseGameHistory backup;

	public BaseGameHistory()
	{}

	public UInt64 addCredit { get; set; }
	public UInt64 washCredit { get; set; }
	public UInt64 beforeCredit { get; set; }
	public UInt64 credit { get; set; }
	public UInt32 win { get; set; }
	public UInt32 bet { get; set; }
	public double denom { get; set; }
	public Byte line { get; set; }
	public uint[] rng { get; set; }
	public char[] time { get; set; }

	/// <summary>
	/// Keeps a copy of the current values for resetData().
	/// </summary>
	public void backupData()
	{
		// MemberwiseClone copies the value fields but would share the two arrays, so the arrays
		// are cloned separately below. Clearing backup.backup stops each snapshot from holding on
		// to the one before it.
		backup = (BaseGameHistory)MemberwiseClone();
		backup.backup = null;
		backup.rng  = rng == null ? null : (uint[])rng.Clone();
		backup.time = time == null ? null : (char[])time.Clone();
	}

	/// <summary>
	/// Puts back the values kept by backupData(); does nothing if none were kept.
	/// </summary>
	public void resetData()
	{
		if( backup == null ) return;
		addCredit    = backup.addCredit;
		washCredit   = backup.washCredit;
		beforeCredit = backup.beforeCredit;
		credit       = backup.credit;
		win          = backup.win;
		bet          = backup.bet;
		denom        = backup.denom;
		line         = backup.line;
		// The arrays are cloned again on restore, so later edits to the restored arrays leave the
		// snapshot unchanged and resetData can run more than once.
		rng          = backup.rng == null ? null : (uint[])backup.rng.Clone();
		time         = backup.time == null ? null : (char[])backup.time.Clone();
	}
}
