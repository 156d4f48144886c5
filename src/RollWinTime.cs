/// <summary>
/// Turns a win amount into a count-up duration in seconds, capped at 60. Amounts up to 10000 divide
/// by 30, so 300 gives 10, while larger amounts land near 60. Jackpots always take 5.
/// </summary>
public class RollWinTime : IRollWinTime
{
	private int bigTimeBase;
	private int timeBase = 30;

	public RollWinTime()
	{}

	public float getRollingTimeByWinAmount( double winAmount )
	{
		float rollingTime = 1f;
		if( winAmount > 10000d)
		{
			bigTimeBase = (int)(winAmount / 60d);
			rollingTime = (float)winAmount / bigTimeBase;
		}
		else
		{
			rollingTime = (float)winAmount / timeBase;
		}

		if( rollingTime > 60f ) rollingTime = 60f;
		return rollingTime;
	}

	public float getJPRollingTimeByWinAmount( double winAmount )
	{
		return 5f;
	}
}
