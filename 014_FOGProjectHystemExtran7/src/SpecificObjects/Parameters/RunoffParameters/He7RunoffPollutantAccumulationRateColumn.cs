/*
 * Nullable-double runoff pollutant column keyed "AccumulationRate"; callers supply only the
 * default value, and the key and resource text are fixed.
 */
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal sealed class He7RunoffPollutantAccumulationRateColumn : FogCustomPollutantTableDoubleColumn
    {
        public He7RunoffPollutantAccumulationRateColumn(double? defaultValue) : base("AccumulationRate",
            Resources.COLUMN_RUNOFF_POLLUTANT_ACCUMULATION_RATE, defaultValue)
        {
            // This runs after the base constructor, so this unit replaces any Units value the base
            // assigned.
            Units = Resources.UNIT_ACCUMULATION_RATE;
        }
    }
}
