/*
 * Time series collection that creates He7 time series and describes them with the He7 type table.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    public class FOGHystemExtranTimeSeriesSet : FogTimeSeriesCollection
    {
        public FOGHystemExtranTimeSeriesSet(IFogProject project)
            : base(project)
        {
            m_typeObject = new FOGHystemExtranTypeTimeSeries();
        }

        protected override IFogTimeSeries CreateTimeSeries()
        {
            return new FOGHystemExtranTimeSeries();
        }

        /// <summary>
        /// The type argument is ignored; every new series takes the next free name from the common
        /// pattern.
        /// </summary>
        protected override string GenerateTimeSeriesID(short type)
        {
            return GetFreeName(FOG.Common.Properties.Resources.TIME_SERIES_PATTERN);
        }
    }
}
