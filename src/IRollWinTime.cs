/// <summary>
/// Gives a float rolling time for a given double win amount.
/// </summary>
public interface IRollWinTime
{
	float getRollingTimeByWinAmount( double winAmount );
}
