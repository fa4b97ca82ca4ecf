/*
 * Holds a mutable X/Y coordinate pair, built from two doubles or read from an engine point, and
 * compares two coordinates by distance within a fixed tolerance rather than by exact equality.
 */
using Thiessen.CoreGeometry;
using Thiessen.Utilities;

namespace Thiessen.Topology
{
    public class TopologyCoordinates : ITopologyCoordinate
    {
        protected TopologyCoordinates()
        {
        }

        public TopologyCoordinates(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        public TopologyCoordinates(IEnginePoint point)
        {
            this.X = point.X;
            this.Y = point.Y;
        }
        public double X { get; set; }

        public double Y { get; set; }



        public bool EqualWithTopologyPrecision(ITopologyCoordinate otherCoordinates)
        {
            // Counts as equal only when the distance is strictly below 0.001, so points exactly
            // 0.001 apart are unequal.
            return GeometryLine.Distance(
                X,
                Y,
                otherCoordinates.X,
                otherCoordinates.Y)
                <
                0.001;



        }
    }
}
