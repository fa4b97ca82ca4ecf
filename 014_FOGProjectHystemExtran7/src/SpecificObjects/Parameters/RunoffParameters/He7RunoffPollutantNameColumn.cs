/*
 * Read-only string runoff pollutant column keyed "PollutantId", not "Name"; the "Name" key belongs
 * to the parameter-name column.
 */
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal sealed class He7RunoffPollutantNameColumn : FogCustomPollutantTableStringColumn
    {
        public He7RunoffPollutantNameColumn(string defaultValue) : base("PollutantId", Resources.COLUMN_RUNOFF_POLLUTANT_NAME,
            defaultValue)
        {
            // Set after the base constructor, so this overrides any editability the base left.
            IsReadOnly = true;
        }
    }
}
