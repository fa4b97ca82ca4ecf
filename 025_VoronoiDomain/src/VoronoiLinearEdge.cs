/*
 * Straight-segment Voronoi edge; Add and Multiply return a new VoronoiLinearEdge from endpoints
 * translated by a point or scaled by a factor.
 */
namespace Voronoi.Domain
{
    public class VoronoiLinearEdge : VoronoiEdge
    {
        public VoronoiLinearEdge(VoronoiPoint start, VoronoiPoint end) : base(start, end)
        {
        }

        public override VoronoiEdge Add(VoronoiPoint point)
        {
            return new VoronoiLinearEdge(Start.Add(point), End.Add(point));
        }

        public override VoronoiEdge Multiply(double factor)
        {
            // Scaling keeps the linear kind.
            return new VoronoiLinearEdge(Start.Multiply(factor), End.Multiply(factor));
        }
    }
}
