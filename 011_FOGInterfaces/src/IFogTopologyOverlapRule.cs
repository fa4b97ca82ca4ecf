namespace FOG.Interfaces
{
    /// <summary>
    /// Topology rule that reports areas overlapping each other.
    /// </summary>
    public interface IFogTopologyOverlapRule : IFogTopologyRule
    {
    }
}
