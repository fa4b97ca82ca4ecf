/*
 * Defines the numeric grid column bound to the "Concentration" row field, which the point source
 * pollutant reads as a nullable double, so the default passed in may be null.
 */
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.PointSourcePollutants
{
    internal sealed class He7PointSourcePollutantConcentrationColumn : FogCustomPollutantTableDoubleColumn
    {
        public He7PointSourcePollutantConcentrationColumn(double? defaultValue)
            : base("Concentration",
                   Resources.COLUMN_POINT_SOURCE_POLLUTANT_CONCENTRATION,
                   defaultValue)
        {
            // Units is set after the base constructor has run, which gives the column its
            // concentration unit label.
            Units = Resources.UNIT_CONCENTRATION;
        }
    }
}
