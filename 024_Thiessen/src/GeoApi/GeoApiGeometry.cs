/*
 * Wraps NetTopologySuite geometries behind the engine interfaces. A generic base holds the wrapped
 * shape, derives the extent from its envelope and makes deep clones. The point, multipoint, path,
 * ring and polygon types each bind it to one NTS type. The polygon type wraps a multipolygon, so a
 * shape of several parts fits one polygon.
 */
using NetTopologySuite.Geometries;
using Thiessen.CoreGeometry;

namespace ThiessenGeometry
{
    /// <summary>
    /// An engine shape held as a NetTopologySuite geometry.
    /// </summary>
    public abstract class GeoApiGeometry<TShape> : IEngineGeometry where TShape : Geometry
    {
        /// <summary>
        /// Gets and sets the wrapped geometry. It is held as given, not copied.
        /// </summary>
        public TShape InternalShape { get; set; }

        public EngineExtent ShapeExtent
        {
            get
            {
                Envelope envelope = InternalShape.EnvelopeInternal;
                return new EngineExtent(envelope.MinX, envelope.MinY, envelope.MaxX, envelope.MaxY);
            }
        }

        public T CreateClone<T>() where T : class, IEngineGeometry
        {
            // MemberwiseClone keeps the concrete type, so a cloned point is still a point. The
            // shape is then replaced by a deep copy, so the clone shares no coordinates with the
            // original.
            var clone = (GeoApiGeometry<TShape>)MemberwiseClone();
            clone.InternalShape = (TShape)InternalShape.Copy();
            return (T)(object)clone;
        }
    }

    public class GeoApiPoint : GeoApiGeometry<Point>, IEnginePoint
    {
        public double X
        {
            get { return InternalShape.X; }
        }

        public double Y
        {
            get { return InternalShape.Y; }
        }
    }

    public class GeoApiMultipoint : GeoApiGeometry<MultiPoint>, IEngineMultipoint
    {
    }

    public class GeoApiPath : GeoApiGeometry<LineString>, IEnginePath
    {
    }

    public class GeoApiRing : GeoApiGeometry<LinearRing>, IEngineRing
    {
    }

    public class GeoApiPolygon : GeoApiGeometry<MultiPolygon>, IEnginePolygon
    {
    }
}
