/*
 * Defines the grid column for a point source pollutant's free-text comment. It is bound to the
 * "Comment" row field and takes its default value from the caller and its header from a localized
 * resource.
 */
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.PointSourcePollutants
{
    internal sealed class He7PointSourcePollutantCommentsColumn : FogCustomPollutantTableStringColumn
    {
        public He7PointSourcePollutantCommentsColumn(string defaultValue)
            : base("Comment",
                   Resources.COLUMN_POINT_SOURCE_POLLUTANT_COMMENT,
                   defaultValue)
        {
        }
    }
}
