/*
 * Gives an object group read-only access to one dependent time series binding.
 */
using FOG.Project.HystemExtran7.Objects;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SimpleTimeSerieAssociatedGroup 
    {
        He7DependentTimeSerieBinding TimeSeriesBinding { get; }
    }
}
