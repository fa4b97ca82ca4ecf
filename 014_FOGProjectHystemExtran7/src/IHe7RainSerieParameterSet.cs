/*
 * Groups the rain series items in a dataset and exposes, next to it, a time-series table layout as
 * DatasetFormat.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7RainSerieParameterSet : IFogParameterSet
    {
        IFogUniqueIdRowProviderDataset<IHe7RainSerie> Dataset { get; }
        IFogTimeSeriesTableLayout DatasetFormat { get; }
    }
}
