namespace FOG.Interfaces
{
/// <summary>
/// Payload of one result value; the concrete kinds say what it holds.
/// </summary>
public interface IFOGBaseResultContent
{
}
}
