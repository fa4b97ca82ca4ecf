namespace Thiessen.Utilities
{
    /// <summary>
    /// A coordinate pair that can be compared with the topology precision.
    /// </summary>
    public interface ITopologyCoordinate
    {
        double X { get; }

        double Y { get; }

        bool EqualWithTopologyPrecision(ITopologyCoordinate otherCoordinates);
    }
}
