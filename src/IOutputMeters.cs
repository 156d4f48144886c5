/// <summary>
/// Lists a credit-out meter as an unsigned total and a pushing flag.
/// </summary>
public interface IOutputMeters
{
	ulong CreditOut { get; set; }
	bool CreditOutPushing { get; set; }
}
