using System;
using System.Linq;

public interface ICommandLinDefine
{
	string serverAddress { get; }
	string account { get; }
	string password { get; }
	string webID { get; }
	string clientIP { get; }
}

/// <summary>
/// The program's command line: the server address (ws://HOST:PORT), then the player's account,
/// password, web id and client IP.
/// </summary>
public class CommandLinDefine : ICommandLinDefine
{
	public static string[] commandLine = Environment.GetCommandLineArgs().Skip(1).ToArray();

	public string serverAddress { get { return arg(0); } }
	public string account { get { return arg(1); } }
	public string password { get { return arg(2); } }
	public string webID { get { return arg(3); } }
	public string clientIP { get { return arg(4); } }

	private static string arg(int index)
	{
		return index < commandLine.Length ? commandLine[index] : string.Empty;
	}
}
