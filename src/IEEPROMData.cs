/// <summary>
/// An empty interface with no members to implement.
/// </summary>
public interface IEEPROMData
{
}
