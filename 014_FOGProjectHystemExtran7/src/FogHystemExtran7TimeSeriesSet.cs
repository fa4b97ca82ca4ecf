/*
 * Time-series set tied to a project; it only passes the project to the base constructor.
 */
using FOG;
using FOG.Project.HystemExtran7.SpecificObjects.TimeSeries;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    sealed class FogHystemExtran7TimeSeriesSet : FOGHystemExtranTimeSeriesSet
    {
        public FogHystemExtran7TimeSeriesSet(IFogProject project) : base(project)
        {
        }
    }
}
