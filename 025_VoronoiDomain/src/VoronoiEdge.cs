/*
 * Holds an edge's two endpoints, which are fixed at construction, and leaves moving (Add) and
 * scaling (Multiply) the edge to subclasses.
 */
namespace Voronoi.Domain
{
    public abstract class VoronoiEdge
    {
        protected VoronoiEdge(VoronoiPoint start, VoronoiPoint end)
        {
            Start = start;
            End = end;
        }

        public VoronoiPoint Start { get; }

        public VoronoiPoint End { get; }

        public abstract VoronoiEdge Add(VoronoiPoint point);

        public abstract VoronoiEdge Multiply(double factor);
    }
}
