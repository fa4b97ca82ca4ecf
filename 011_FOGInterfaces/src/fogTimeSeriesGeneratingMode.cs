/*
 * Whether a time series is generated as a ratio or as a difference.
 */
namespace FOG.Interfaces
{
    public enum fogTimeSeriesGeneratingMode
    {
        AsRatio = 0,
        AsDifference = 1
    }
}
