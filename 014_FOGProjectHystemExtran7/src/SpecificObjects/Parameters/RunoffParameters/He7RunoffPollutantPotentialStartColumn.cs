/*
 * Nullable-double runoff pollutant column keyed "PollutionPotentialStart"; it uses the same
 * pollution-potential unit as the max column.
 */
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal sealed class He7RunoffPollutantPotentialStartColumn : FogCustomPollutantTableDoubleColumn
    {
        public He7RunoffPollutantPotentialStartColumn(double? defaultValue) : base("PollutionPotentialStart",
            Resources.COLUMN_RUNOFF_POLLUTANT_POLLUTION_POTENTIAL_START, defaultValue)
        {
            // Assigned after base construction, so this unit overrides whatever Units value the
            // base set.
            Units = Resources.UNIT_POLLUTION_POTENTIAL;
        }
    }
}
