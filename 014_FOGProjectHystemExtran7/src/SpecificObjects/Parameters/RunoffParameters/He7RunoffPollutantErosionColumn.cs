/*
 * Nullable-double runoff pollutant column keyed "PollutantErosion"; unlike its sibling double
 * columns, it assigns no Units, so the unit stays as the base leaves it.
 */
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal sealed class He7RunoffPollutantErosionColumn : FogCustomPollutantTableDoubleColumn
    {
        public He7RunoffPollutantErosionColumn(double? defaultValue) : base("PollutantErosion", Resources.COLUMN_RUNOFF_POLLUTANT_EROSION,
            defaultValue)
        {
        }
    }
}
