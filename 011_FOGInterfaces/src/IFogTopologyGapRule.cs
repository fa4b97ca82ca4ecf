namespace FOG.Interfaces
{
    /// <summary>
    /// Rule defining maximal area of valid gaps between source features.
    /// </summary>
    public interface IFogTopologyGapRule : IFogTopologyRule
    {
        /// <summary>
        /// Gaps with an area up to this value count as valid.
        /// </summary>
        double Area { get; set; }
    }
}
