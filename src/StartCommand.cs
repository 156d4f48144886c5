using strange.extensions.command.impl;

/// <summary>
/// Starts the game: the player's login from the command line goes into PlayerData, then the math
/// service and the link to the server at the command line's address are connected.
/// </summary>
public class StartCommand : EventCommand
{
	[Inject]
	public ICommandLinDefine command { get; set; }

	[Inject]
	public IPlayerData player { get; set; }

	[Inject]
	public IGameData game { get; set; }

	[Inject]
	public IMathService mathService { get; set; }

	[Inject]
	public IWebSocket webSocket { get; set; }

	public override void Execute ()
	{
		player.playerAccount = command.account;
		player.playerPassword = command.password;
		player.playerWebID = command.webID;
		player.playerIP = command.clientIP;
		player.playGameID = game.gameID;
		// The English texts and bundles; "tw" would choose the Chinese ones.
		game.language = "en";

		mathService.connect ();
		webSocket.connect (command.serverAddress);
	}
}
