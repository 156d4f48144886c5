using strange.extensions.command.impl;

/// <summary>
/// Writes a SystemEvents.INIT_LOG message to the log service.
/// </summary>
public class LogCommand : EventCommand
{
	[Inject]
	public ILogService log { get; set; }

	public override void Execute ()
	{
		log.Log (evt.data);
	}
}
