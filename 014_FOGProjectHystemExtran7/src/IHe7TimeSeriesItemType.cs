/*
 * Adds a TimeSeriesTypes code to the generic time data dataset type.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7TimeSeriesItemType : IFogTimeDataDatasetType
    {
        TimeSeriesTypes Code { get; }
    }
}
