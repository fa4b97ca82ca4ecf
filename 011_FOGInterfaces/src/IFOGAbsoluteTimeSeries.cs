namespace FOG.Interfaces
{
/// <summary>
/// Time series whose times are absolute (date and time) rather than offsets.
/// </summary>
public interface IFOGAbsoluteTimeSeries
{
}
}
