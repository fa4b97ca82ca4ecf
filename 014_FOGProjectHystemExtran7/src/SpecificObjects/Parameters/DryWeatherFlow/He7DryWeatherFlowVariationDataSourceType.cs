/*
 * Two kinds of dry weather flow variation data, Step and Factor.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
    /// <remarks>
    /// Ganglinien Schmutzwasser
    /// </remarks>
    internal enum He7DryWeatherFlowVariationDataSourceType
    {
        /// <summary>
        /// Implicit values: Step is 0, Factor is 1.
        /// </summary>
        Step, Factor
    }
}
