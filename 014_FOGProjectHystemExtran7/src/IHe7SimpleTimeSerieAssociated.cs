/*
 * Gives an object read-only access to one dependent time series binding on that object.
 */
using FOG.Project.HystemExtran7.Objects;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SimpleTimeSerieAssociated
    {
        He7DependentTimeSerieBindingOnObject TimeSerieBinding { get; }
    }
}
