/*
 * Nullable-double runoff pollutant column keyed "ConcentrationDry"; it shares UNIT_CONCENTRATION
 * with the rain concentration column.
 */
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal sealed class He7RunoffPollutantConcentrationDryColumn : FogCustomPollutantTableDoubleColumn
    {
        public He7RunoffPollutantConcentrationDryColumn(double? defaultValue) : base("ConcentrationDry",
            Resources.COLUMN_RUNOFF_POLLUTANT_CONCENTRATION_DRY, defaultValue)
        {
            // Assigned after base construction, so this unit replaces whatever Units value the
            // base constructor left.
            Units = Resources.UNIT_CONCENTRATION;
        }
    }
}
