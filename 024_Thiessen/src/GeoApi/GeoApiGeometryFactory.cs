/*
 * Builds engine shapes for NetTopologySuite: each creator makes an NTS geometry with one shared
 * GeometryFactory and wraps it in the matching GeoApi type. Setting GeoApiDefault stores the
 * factory as the engine-wide Default. Spatial references carry only an SRID, which creators that
 * take a reference or a compatible shape copy onto the new geometry. Polygons built from points
 * all pass through one private helper that closes the ring and wraps it in a multipolygon.
 */
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using Thiessen.CoreGeometry;

namespace ThiessenGeometry
{
    /// <summary>
    /// Factory class that is used to create geometry objects of NetTopologySuite.
    /// </summary>
    public class GeoApiGeometryFactory : EngineGeometryFactory
    {
        /// <summary>
        /// Every shape of this instance comes from this one NTS factory, so all of them share its
        /// precision model and default SRID.
        /// </summary>
        private readonly GeometryFactory m_factory = new GeometryFactory();

        /// <summary>
        /// Gets and sets the default NetTopologySuite geometry factory.
        /// </summary>
        public static GeoApiGeometryFactory GeoApiDefault
        {
            // The as-cast gives null rather than throwing when Default is unset or holds another
            // engine factory.
            get { return Default as GeoApiGeometryFactory; }
            set { Default = value; }
        }

        #region Engine shapes

        public IEnginePoint CreateEnginePoint(double x, double y)
        {
            return new GeoApiPoint { InternalShape = m_factory.CreatePoint(new Coordinate(x, y)) };
        }

        /// <summary>
        /// The line string is wrapped as given, not copied, so later changes to it show through the
        /// polyline.
        /// </summary>
        public IEnginePolyline CreateEnginePolyline(LineString lineString)
        {
            return new GeoApiPolyline { InternalShape = lineString };
        }

        public IEnginePolygon CreateEngineShape(MultiPolygon multiPolygon)
        {
            return new GeoApiPolygon { InternalShape = multiPolygon };
        }

        #endregion

        #region EngineGeometryFactory

        public override IEngineSpatialReference CreateSpatialReference()
        {
            return new GeoApiSpatialReference();
        }

        public override IEnginePoint CreatePoint()
        {
            return new GeoApiPoint { InternalShape = m_factory.CreatePoint() };
        }

        public override IEngineMultipoint CreateMultipoint()
        {
            return new GeoApiMultipoint { InternalShape = m_factory.CreateMultiPoint() };
        }

        public override IEnginePolyline CreatePolyline()
        {
            return new GeoApiPolyline { InternalShape = m_factory.CreateLineString() };
        }

        public override IEngineSegment CreateSegment()
        {
            // Both ends are empty points, and FromPoint and ToPoint can only be set inside
            // GeoApiSegment.
            return new GeoApiSegment(CreatePoint(), CreatePoint());
        }

        public override IEnginePath CreatePath()
        {
            return new GeoApiPath { InternalShape = m_factory.CreateLineString() };
        }

        public override IEngineRing CreateRing()
        {
            return new GeoApiRing { InternalShape = m_factory.CreateLinearRing() };
        }

        public override IEnginePolygon CreatePolygon(IEnumerable<CoordinateSystemIgnorantEnginePoint> points, IEngineSpatialReference spatialReference)
        {
            // The polygon is built from the coordinates first and then given the reference's SRID.
            // The cast throws when the reference isn't a GeoApiSpatialReference.
            IEnginePolygon polygon = CreatePolygon(points.Select(p => new Coordinate(p.X, p.Y)));
            ((GeoApiPolygon)polygon).InternalShape.SRID = ((GeoApiSpatialReference)spatialReference).Srid;
            return polygon;
        }

        public override IEnginePolygon CreatePolygon()
        {
            return new GeoApiPolygon { InternalShape = m_factory.CreateMultiPolygon() };
        }

        public override IEngineMultipoint CreateCompatibleMultipoint(IEngineGeometry originalShape)
        {
            MultiPoint multiPoint = m_factory.CreateMultiPoint();
            // The new multipoint is empty and only takes the SRID of the given shape, or 0 when
            // that shape isn't one of the GeoApi types.
            multiPoint.SRID = GetSrid(originalShape);
            return new GeoApiMultipoint { InternalShape = multiPoint };
        }

        public override IEnginePath CreateCompatiblePath(IEngineGeometry originalShape)
        {
            LineString path = m_factory.CreateLineString();
            path.SRID = GetSrid(originalShape);
            return new GeoApiPath { InternalShape = path };
        }

        public override IEngineSegment CreateLineSegment(IEnginePoint start, IEnginePoint end)
        {
            return new GeoApiSegment(start, end);
        }

        public override IEnginePolygon CreatePolygon(IEnumerable<IEnginePoint> points)
        {
            // Only the X and Y of each point reach the new polygon; their SRIDs are dropped.
            return CreatePolygon(points.Select(p => new Coordinate(p.X, p.Y)));
        }

        public override IEnginePoint CreatePoint(double x, double y, IEngineSpatialReference spatialReference)
        {
            var point = (GeoApiPoint)CreateEnginePoint(x, y);
            point.InternalShape.SRID = ((GeoApiSpatialReference)spatialReference).Srid;
            return point;
        }

        /// <summary>
        /// The shapes of this factory are in the projected calculation reference, whose unit is
        /// the meter, so the distance is returned as it is.
        /// </summary>
        public override double ConvertFromMetersToGeometryUnits(double distanceInMeters, IEngineGeometry geometry)
        {
            return distanceInMeters;
        }

        #endregion

        private IEnginePolygon CreatePolygon(IEnumerable<Coordinate> coordinates)
        {
            // Example: the points (0,0), (1,0), (1,1) become the ring (0,0), (1,0), (1,1), (0,0),
            // while a list already ending on its first point is left alone.
            var ring = coordinates.ToList();
            // The ring is closed when the last point doesn't repeat the first one.
            if (ring.Count > 0 && !ring[0].Equals2D(ring[ring.Count - 1]))
            {
                // A copy is appended so the closing coordinate isn't the same object as the first
                // one.
                ring.Add(ring[0].Copy());
            }

            // NTS rejects a ring of fewer than four coordinates after closing, such as two
            // distinct points that become three. An empty list gives an empty polygon.
            Polygon polygon = m_factory.CreatePolygon(ring.ToArray());
            // The single polygon goes into a multipolygon because GeoApiPolygon holds a
            // MultiPolygon.
            return new GeoApiPolygon { InternalShape = m_factory.CreateMultiPolygon(new[] { polygon }) };
        }

        private static int GetSrid(IEngineGeometry shape)
        {
            // Each GeoApi shape reports the SRID of its wrapped geometry; GeoApiSegment and any
            // other type fall through to 0.
            switch (shape)
            {
                case GeoApiPoint point: return point.InternalShape.SRID;
                case GeoApiPolyline polyline: return polyline.InternalShape.SRID;
                case GeoApiPolygon polygon: return polygon.InternalShape.SRID;
                case GeoApiMultipoint multipoint: return multipoint.InternalShape.SRID;
                case GeoApiPath path: return path.InternalShape.SRID;
                case GeoApiRing ring: return ring.InternalShape.SRID;
                default: return 0;
            }
        }
    }
}
