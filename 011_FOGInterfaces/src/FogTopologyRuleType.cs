namespace FOG.Interfaces
{
    public enum FogTopologyRuleType
    {
        None,

        AreaNoGaps,

        AreaNoOverlap,

        // Other names the callers use for the same values; the rest are values of their own.
        NONE = None,
        NotDefined = None,
        Undefined = None,
        NoGaps = AreaNoGaps,
        NoOverlap = AreaNoOverlap,
        OverlapRule = AreaNoOverlap,
        SnapMapArea = 3,
        CLUSTER_TOLERANCE = 4,
        ContainedByClass = 5
    }
}
