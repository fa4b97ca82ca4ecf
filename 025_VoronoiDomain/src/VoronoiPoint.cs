/*
 * Holds an immutable two-dimensional point whose Add and Multiply build new points, so vector
 * arithmetic never changes the original.
 */
namespace Voronoi.Domain
{
    public class VoronoiPoint
    {
        public VoronoiPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        public VoronoiPoint Add(VoronoiPoint point)
        {
            return new VoronoiPoint(X + point.X, Y + point.Y);
        }

        public VoronoiPoint Multiply(double factor)
        {
            // Scales both coordinates about the origin: (2, -3) times 0.5 gives (1, -1.5).
            return new VoronoiPoint(X * factor, Y * factor);
        }
    }
}
