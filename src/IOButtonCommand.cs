using strange.extensions.command.impl;

/// <summary>
/// A Spin press asks for a spin (CHECK_SPIN), a Help press for the help scene (CREATE_HELP).
/// </summary>
public class IOButtonCommand : EventCommand
{
	public override void Execute ()
	{
		if (evt.type.Equals (IOButtonEvent.InputButtonEvents.Spin)) {
			dispatcher.Dispatch (GamesEvent.GameEvents.CHECK_SPIN);
		} else {
			dispatcher.Dispatch (GamesEvent.GameEvents.CREATE_HELP);
		}
	}
}
