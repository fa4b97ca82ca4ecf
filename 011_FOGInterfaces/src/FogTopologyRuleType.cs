/*
 * Topology rules for areas: none, no gaps allowed, or no overlap allowed.
 */
namespace FOG.Interfaces
{
    public enum FogTopologyRuleType
    {
        None,

        AreaNoGaps,

        AreaNoOverlap
    }
}
