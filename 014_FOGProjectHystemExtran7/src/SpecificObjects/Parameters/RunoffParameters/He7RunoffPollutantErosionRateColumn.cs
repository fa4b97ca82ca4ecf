/*
 * Nullable-double runoff pollutant column keyed "ErosionRate", with a unit set from an
 * erosion-rate resource string.
 */
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal sealed class He7RunoffPollutantErosionRateColumn : FogCustomPollutantTableDoubleColumn
    {
        public He7RunoffPollutantErosionRateColumn(double? defaultValue) : base("ErosionRate", Resources.COLUMN_RUNOFF_POLLUTANT_EROSION_RATE,
            defaultValue)
        {
            // Assigned after base construction, so this unit replaces any Units value the base
            // set.
            Units = Resources.UNIT_EROSION_RATE;
        }
    }
}
