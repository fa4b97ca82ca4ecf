namespace FOG.Interfaces
{
/// <summary>
/// Result content that carries a plain value (number, pair of numbers or text).
/// </summary>
public interface IFOGValueResultContent
{
}
}
