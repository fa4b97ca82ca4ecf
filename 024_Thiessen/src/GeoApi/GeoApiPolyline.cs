/*
 * Adapts an NTS line string to the engine polyline. Endpoints, segments, crossings and the nearest
 * point are computed with NTS, and each resulting point is wrapped in a new GeoApiPoint.
 */
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Distance;
using Thiessen.CoreGeometry;

namespace ThiessenGeometry
{
    /// <summary>
    /// A single-part polyline held as a NetTopologySuite line string.
    /// </summary>
    public class GeoApiPolyline : GeoApiGeometry<LineString>, IEnginePolyline
    {
        public IEnginePoint FromPoint
        {
            get { return CreatePoint(InternalShape.StartPoint); }
        }

        public IEnginePoint ToPoint
        {
            get { return CreatePoint(InternalShape.EndPoint); }
        }

        public IEnumerable<IEngineSegment> ToSegments()
        {
            Coordinate[] coordinates = InternalShape.Coordinates;
            // Starting at 1 pairs each vertex with the one before it. So n vertices give n - 1
            // segments in line order, and a line with fewer than two vertices gives none; segments
            // are yielded lazily.
            for (int i = 1; i < coordinates.Length; i++)
            {
                yield return new GeoApiSegment(
                    CreatePoint(InternalShape.Factory.CreatePoint(coordinates[i - 1])),
                    CreatePoint(InternalShape.Factory.CreatePoint(coordinates[i])));
            }
        }

        public IEnumerable<IEnginePoint> GetCrossingPoints(IEnginePolyline other)
        {
            // The cast throws when the other polyline isn't a GeoApiPolyline.
            Geometry intersection = InternalShape.Intersection(((GeoApiPolyline)other).InternalShape);
            // Shared stretches give their vertices, single crossings their point.
            return intersection.Coordinates
                .Distinct()
                .Select(c => CreatePoint(InternalShape.Factory.CreatePoint(c)))
                .ToList();
        }

        public IEnginePoint GetSelfDisposableClosestCurvePoint(IEnginePoint point, out double distance)
        {
            Point other = InternalShape.Factory.CreatePoint(new Coordinate(point.X, point.Y));
            // NearestPoints returns the point on this line first and the given point second. So
            // nearest[0] lies on the curve, and the distance is measured from it to the given
            // point.
            Coordinate[] nearest = DistanceOp.NearestPoints(InternalShape, other);
            distance = nearest[0].Distance(other.Coordinate);
            return CreatePoint(InternalShape.Factory.CreatePoint(nearest[0]));
        }

        private static IEnginePoint CreatePoint(Point point)
        {
            return new GeoApiPoint { InternalShape = point };
        }
    }
}
