/*
 * Three grouping levels for catchment calculation graphics: none, per layer, or full.
 */
namespace FOG.Project.Catchment
{
    public enum FogCatchmentCalculationGraphicsGrouping
    {
        None,
        Layer,
        Full
    }
}
