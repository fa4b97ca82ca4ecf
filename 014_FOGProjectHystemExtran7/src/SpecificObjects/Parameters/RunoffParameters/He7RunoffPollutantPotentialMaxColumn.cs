/*
 * Nullable-double runoff pollutant column keyed "PollutionPotentialMax"; it shares the
 * pollution-potential unit with the start column.
 */
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal sealed class He7RunoffPollutantPotentialMaxColumn : FogCustomPollutantTableDoubleColumn
    {
        public He7RunoffPollutantPotentialMaxColumn(double? defaultValue) : base("PollutionPotentialMax",
            Resources.COLUMN_RUNOFF_POLLUTANT_POLLUTION_POTENTIAL_MAX, defaultValue)
        {
            // This runs after the base constructor, so this unit replaces any Units value the base
            // assigned.
            Units = Resources.UNIT_POLLUTION_POTENTIAL;
        }
    }
}
