/*
 * Holds a straight segment as its two engine points, derives its extent from them and converts to
 * an NTS LineSegment for internal use.
 */
using NetTopologySuite.Geometries;
using Thiessen.CoreGeometry;

namespace ThiessenGeometry
{
    /// <summary>
    /// A straight segment between two NetTopologySuite points.
    /// </summary>
    public class GeoApiSegment : IEngineSegment
    {
        public GeoApiSegment(IEnginePoint fromPoint, IEnginePoint toPoint)
        {
            FromPoint = fromPoint;
            ToPoint = toPoint;
        }

        public IEnginePoint FromPoint { get; private set; }

        public IEnginePoint ToPoint { get; private set; }

        public EngineExtent ShapeExtent
        {
            get
            {
                // Min and max of the two ends give the extent in either direction; from (3,1) to
                // (1,4) it spans X 1 to 3 and Y 1 to 4.
                return new EngineExtent(
                    System.Math.Min(FromPoint.X, ToPoint.X), System.Math.Min(FromPoint.Y, ToPoint.Y),
                    System.Math.Max(FromPoint.X, ToPoint.X), System.Math.Max(FromPoint.Y, ToPoint.Y));
            }
        }

        public T CreateClone<T>() where T : class, IEngineGeometry
        {
            // Each end is cloned, so the copy shares no points with this segment.
            return (T)(object)new GeoApiSegment(FromPoint.CreateClone<IEnginePoint>(), ToPoint.CreateClone<IEnginePoint>());
        }

        internal LineSegment ToLineSegment()
        {
            return new LineSegment(FromPoint.X, FromPoint.Y, ToPoint.X, ToPoint.Y);
        }
    }
}
