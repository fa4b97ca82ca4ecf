/*
 * Defines the read-only grid column that shows which main pollutant a point source pollutant is
 * based on. It is bound to the "PollutantId" field, which holds that pollutant's name.
 */
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.PointSourcePollutants
{
    internal sealed class He7PointSourcePollutantNameColumn : FogCustomPollutantTableStringColumn
    {
        public He7PointSourcePollutantNameColumn(string defaultValue)
            : base("PollutantId",
                   Resources.COLUMN_POINT_SOURCE_POLLUTANT_NAME,
                   defaultValue)
        {
            IsReadOnly = true;
        }
    }
}
