/*
 * Defines the grid column for a point source pollutant's time pattern, bound to the
 * "TimePatternId" field.
 */
using FOG.Project.GUI.DataGrid;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.PointSourcePollutants
{
    internal sealed class He7PointSourcePollutantTimePatternColumn : FogCustomPollutantTableStringColumn
    {
        public He7PointSourcePollutantTimePatternColumn(string defaultValue)
            : base("TimePatternId",
                   Resources.COLUMN_POINT_SOURCE_POLLUTANT_TIME_PATTERN_ID,
                   defaultValue)
        {
            // The ids of the "FlowPatterns" parameter element serve as this column's lookup
            // source, so users choose from existing pattern ids instead of typing free text.
            Lookup = new FogTableColumnLookupFromParameterIds
                     {
                         ElementName = "FlowPatterns"
                     };
        }
    }
}
