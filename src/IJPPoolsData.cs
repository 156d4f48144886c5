/// <summary>
/// Lists jackpot pools as ID, name and amount arrays, plus hitJPQueue and brocastJPQueue.
/// </summary>
public interface IJPPoolsData
{
	int[] PoolID { get; set; }
	string[] PoolName { get; set; }
	decimal[] PoolAmt { get; set; }
	MessageQueue hitJPQueue { get; set; }
	MessageQueue brocastJPQueue { get; set; }
}
