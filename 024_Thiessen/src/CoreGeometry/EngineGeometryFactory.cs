using System.Collections.Generic;

namespace Thiessen.CoreGeometry
{
    /// <summary>
    /// Creates the shapes of one geometry engine. The Thiessen construction creates its shapes
    /// through <see cref="Default"/>, which the application sets before it builds.
    /// </summary>
    public abstract class EngineGeometryFactory
    {
        /// <summary>
        /// Gets and sets the factory shared by all Thiessen constructions.
        /// </summary>
        public static EngineGeometryFactory Default { get; set; }

        public abstract IEngineSpatialReference CreateSpatialReference();

        public abstract IEnginePoint CreatePoint();

        public abstract IEngineMultipoint CreateMultipoint();

        public abstract IEnginePolyline CreatePolyline();

        public abstract IEngineSegment CreateSegment();

        public abstract IEnginePath CreatePath();

        public abstract IEngineRing CreateRing();

        public abstract IEnginePolygon CreatePolygon(IEnumerable<CoordinateSystemIgnorantEnginePoint> points, IEngineSpatialReference spatialReference);

        public abstract IEnginePolygon CreatePolygon();

        public abstract IEngineMultipoint CreateCompatibleMultipoint(IEngineGeometry originalShape);

        public abstract IEnginePath CreateCompatiblePath(IEngineGeometry originalShape);

        public abstract IEngineSegment CreateLineSegment(IEnginePoint start, IEnginePoint end);

        public abstract IEnginePolygon CreatePolygon(IEnumerable<IEnginePoint> points);

        public abstract IEnginePoint CreatePoint(double x, double y, IEngineSpatialReference spatialReference);

        public abstract double ConvertFromMetersToGeometryUnits(double distanceInMeters, IEngineGeometry geometry);
    }
}
