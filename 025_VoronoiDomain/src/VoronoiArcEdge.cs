/*
 * Arc-kind Voronoi edge whose translate and scale operations each build a new VoronoiArcEdge from
 * the transformed endpoints.
 */
namespace Voronoi.Domain
{
    public class VoronoiArcEdge : VoronoiEdge
    {
        public VoronoiArcEdge(VoronoiPoint start, VoronoiPoint end) : base(start, end)
        {
        }

        public override VoronoiEdge Add(VoronoiPoint point)
        {
            // Building the same subclass keeps the arc kind after translation.
            return new VoronoiArcEdge(Start.Add(point), End.Add(point));
        }

        public override VoronoiEdge Multiply(double factor)
        {
            return new VoronoiArcEdge(Start.Multiply(factor), End.Multiply(factor));
        }
    }
}
