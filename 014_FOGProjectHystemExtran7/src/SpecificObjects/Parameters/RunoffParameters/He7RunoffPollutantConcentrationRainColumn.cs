/*
 * Nullable-double runoff pollutant column keyed "ConcentrationRain"; it uses the same
 * concentration unit as the dry column.
 */
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal sealed class He7RunoffPollutantConcentrationRainColumn : FogCustomPollutantTableDoubleColumn
    {
        public He7RunoffPollutantConcentrationRainColumn(double? defaultValue) : base("ConcentrationRain", Resources.COLUMN_RUNOFF_POLLUTANT_CONCENTRATION_RAIN,
            defaultValue)
        {
            // This runs after the base constructor, so this unit overrides any Units value the
            // base set.
            Units = Resources.UNIT_CONCENTRATION;
        }
    }
}
