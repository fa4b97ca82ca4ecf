using ESRI.ArcGIS.Geometry;
using Thiessen.CoreGeometry;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using System.Linq;

namespace FOG.Common.ThiessenPolygonBuilder.CoreGeometry
{
    /// <summary>
    ///   Factory class that is used to create geometry objects for esri's geometry library.
    /// </summary>
    public class EsriEngineGeometryFactory : EngineGeometryFactory
    {
        #region Additional initialization

        /// <summary>
        ///   Gets and sets the default esri geometry factory.
        /// </summary>
        public static EsriEngineGeometryFactory EsriDefault
        {
            // The "as" cast returns null when Default holds a factory of another type, rather than
            // throwing.
            get { return Default as EsriEngineGeometryFactory; }
            // Setting this property replaces the shared Default of the base class, which changes
            // the factory used by every caller of Default.
            set { Default = value; }
        }

        /// <summary>
        ///   Creates a new, empty spatial reference.
        /// </summary>
        /// <returns>An instance of the <see cref = "IEngineSpatialReference" /> interface.</returns>
        public override IEngineSpatialReference CreateSpatialReference()
        {
            // The wrapper has no internal spatial reference until one is assigned.
            return new EsriEngineSpatialReference();
        }

        /// <summary>
        ///   Creates a spatial reference from an esri spatial reference.
        /// </summary>
        /// <param name="esriSpatialReference">The <see cref = "ISpatialReference" /> object to be wrapped by the encapsulating class.</param>
        /// <returns>The <see cref = "IEngineSpatialReference" /></returns>
        public IEngineSpatialReference CreateSpatialReference(ISpatialReference esriSpatialReference)
        {
            // The ESRI reference is wrapped as given, not copied, so later changes to it are seen
            // through the wrapper.
            return new EsriEngineSpatialReference { InternalSpatialReference = esriSpatialReference };
        }

        #endregion

        #region Creating geometries

        /// <summary>
        ///   Creates a point with undefined coordinates.
        /// </summary>
        /// <returns>An instance of the <see cref = "IEnginePoint" /> interface.</returns>
        public override IEnginePoint CreatePoint()
        {
            // The wrapper starts without an internal ESRI shape.
            return new EsriEnginePoint();
        }

        /// <summary>
        ///   Creates a multipoint geometry with undefined value.
        /// </summary>
        /// <returns>An instance of the <see cref = "IEngineMultipoint" /> interface.</returns>
        public override IEngineMultipoint CreateMultipoint()
        {
            return new EsriEngineMultipoint();
        }

        /// <summary>
        ///   Creates a polyline geometry with undefined value.
        /// </summary>
        /// <returns>An instance of the <see cref = "IEnginePolyline" /> interface.</returns>
        public override IEnginePolyline CreatePolyline()
        {
            return new EsriEnginePolyline();
        }

        /// <summary>
        /// Creates a esri segment with undefined value.
        /// </summary>
        /// <returns>An instance of the <see cref = "IEngineSegment" /> interface.</returns>
        public override IEngineSegment CreateSegment()
        {
            return new EsriEngineSegment();
        }

        /// <summary>
        ///   Creates an esri path with undefined value.
        /// </summary>
        /// <returns>An instance of the <see cref = "IEnginePath" /> interface.</returns>
        public override IEnginePath CreatePath()
        {
            return new EsriEnginePath();
        }

        /// <summary>
        ///   Creates an esri ring with undefined value.
        /// </summary>
        /// <returns>An instance of the <see cref = "IEngineRing" /> interface.</returns>
        public override IEngineRing CreateRing()
        {
            return new EsriEngineRing();
        }

        /// <summary>
        ///   Creates a polygon geometry.
        /// </summary>
        /// <param name="points">The enumeration of coordinate pairs to create the geometry from.</param>
        /// <param name="spatialReference">The spatial reference that should be applied to the new polygon geometry.</param>
        /// <returns>
        ///   An <see cref = "IEnginePolygon" /> object that wraps the newly created polygon geometry.
        /// </returns>
        public override IEnginePolygon CreatePolygon(
            IEnumerable<CoordinateSystemIgnorantEnginePoint> points, IEngineSpatialReference spatialReference)
        {
            // The spatial reference must be an EsriEngineSpatialReference, because the cast throws
            // InvalidCastException for any other implementation.
            var polygon = GeometryUtils.CreatePolygon(
                points.Select(p => new WKSPoint { X = p.X, Y = p.Y }),
                ((EsriEngineSpatialReference)spatialReference).InternalSpatialReference);
            ((ITopologicalOperator2)polygon).IsKnownSimple = true;
            // IsKnownSimple is set to true without simplifying the polygon, so callers must pass a
            // point sequence that forms a simple ring. Otherwise later topological operations may
            // give wrong results.
            return CreateEngineShape(polygon);
        }

        /// <summary>
        /// Creates an esri polygon with undefined value.
        /// </summary>
        /// <returns>An instance of the <see cref = "IEnginePolygon" /> interface.</returns>
        public override IEnginePolygon CreatePolygon()
        {
            // The polygon wrapper starts without an internal shape.
            return new EsriEnginePolygon();
        }

        /// <summary>
        /// Creates a multipoint geometry that is compatible to an existing geometry.
        /// </summary>
        /// <param name="originalShape">The geometry for that we'd like to create a compatible multipoint geometry.</param>
        /// <returns>The <see cref = "IEngineMultipoint" /> multipoint geometry.</returns>
        public override IEngineMultipoint CreateCompatibleMultipoint(IEngineGeometry originalShape)
        {
            // The new multipoint only takes over the spatial reference of the original shape; it
            // has no points yet. The original shape must implement IEsriEngineGeometry.
            return new EsriEngineMultipoint { InternalShape = new MultipointClass { SpatialReference = ((IEsriEngineGeometry)originalShape).EsriShape.SpatialReference } };
        }

        /// <summary>
        /// Creates an path geometry that is compatible to an existing geometry.
        /// </summary>
        /// <param name="originalShape">The geometry for that we'd like to create a compatible path geometry.</param>
        /// <returns>The <see cref = "IEnginePath" /> path geometry.</returns>
        public override IEnginePath CreateCompatiblePath(IEngineGeometry originalShape)
        {
            // The new path takes over only the spatial reference of the original shape and has no
            // segments yet.
            return new EsriEnginePath { InternalShape = new PathClass { SpatialReference = ((IEsriEngineGeometry)originalShape).EsriShape.SpatialReference } };
        }

        /// <summary>
        /// Creates a line segment from two coordinates pairs. The results are returned as an <see cref = "IEngineSegment" />.
        /// </summary>
        /// <param name="start">The start coordinates pair of the line segment.</param>
        /// <param name="end">The end coordinates pair of the line segment.</param>
        /// <returns>The <see cref = "IEngineSegment" /> line segment.</returns>
        public override IEngineSegment CreateLineSegment(IEnginePoint start, IEnginePoint end)
        {
            // Both end points must be EsriEnginePoint instances. Their ESRI points are passed on
            // directly, not copied.
            var segment = (ISegment)GeometryUtils.CreateLine(((EsriEnginePoint)start).InternalShape, ((EsriEnginePoint)end).InternalShape);
            return CreateEngineShape(segment);
        }

        /// <summary>
        /// Creates an polygon from an enumeration of coordinate pairs as a <see cref = "IEnginePolygon" />.
        /// </summary>
        /// <param name="points">An enumeration of a set of coordinate pairs.</param>
        /// <returns>An <see cref = "IEnginePolygon" /> polygon geometry.</returns>
        public override IEnginePolygon CreatePolygon(IEnumerable<IEnginePoint> points)
        {
            // The points must be EsriEnginePoint instances. As in the overload above, the polygon
            // is marked simple without a check.
            var polygon = GeometryUtils.CreatePolygon(points.Select(p => ((EsriEnginePoint)p).InternalShape));
            ((ITopologicalOperator2)polygon).IsKnownSimple = true;
            return CreateEngineShape(polygon);
        }

        /// <summary>
        /// Creates a point from two coordinates with a certain spatial reference.
        /// </summary>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        /// <param name="spatialReference">The <see cref = "IEngineSpatialReference" /> that the coordinates are based on.</param>
        /// <returns>The new point geometry as an <see cref = "IEnginePoint" />.</returns>
        public override IEnginePoint CreatePoint(double x, double y, IEngineSpatialReference spatialReference)
        {
            // The spatial reference must be an EsriEngineSpatialReference, because it is cast
            // before its internal reference is used.
            var point = GeometryUtils.CreatePoint(x, y, ((EsriEngineSpatialReference)spatialReference).InternalSpatialReference);
            return CreateEngineShape(point);
        }

        /// <summary>
        /// Converts a distance in meters to the linear unit of the used spatial reference.Implementation for ESRI ArcGIS engine.
        /// </summary>
        /// <param name="distanceInMeters">The distance in meters.</param>
        /// <param name="geometry">The source geometry.</param>
        /// <returns>The converted distance.</returns>
        public override double ConvertFromMetersToGeometryUnits(double distanceInMeters, IEngineGeometry geometry)
        {
            // The target unit comes from the spatial reference of the geometry, so geometries in
            // different references can give different results for the same distance in meters.
            return CommonUtils.ConvertMetersToSpatialReferenceUnits(distanceInMeters, ((IEsriEngineGeometry)geometry).EsriShape.SpatialReference);
        }

        #endregion

        #region Engine Shapes

        /// <summary>
        ///   Creates an <see cref = "IEngineGeometry" /> from an esri point.
        /// </summary>
        /// <param name="esriShape">The esri point that should be wrappend by the new object.</param>
        /// <returns>The new <see cref = "IEnginePoint" /> object.</returns>
        public IEnginePoint CreateEngineShape(IPoint esriShape)
        {
            // The wrapper holds the given ESRI object itself, so changes made through either one
            // are visible in both.
            return new EsriEnginePoint { InternalShape = esriShape };
        }

        /// <summary>
        ///   Creates an <see cref = "IEngineGeometry" /> from an esri multipoint.
        /// </summary>
        /// <param name="esriShape">The esri multipoint that should be wrappend by the new object.</param>
        /// <returns>The new <see cref = "IEngineMultipoint" /> object.</returns>
        public IEngineMultipoint CreateEngineShape(IMultipoint esriShape)
        {
            return new EsriEngineMultipoint { InternalShape = esriShape };
        }

        /// <summary>
        ///   Creates an <see cref = "IEngineGeometry" /> from an esri polyline.
        /// </summary>
        /// <param name="esriShape">The esri polyline that should be wrappend by the new object.</param>
        /// <returns>The new <see cref = "IEnginePolyline" /> object.</returns>
        public IEnginePolyline CreateEngineShape(IPolyline esriShape)
        {
            return new EsriEnginePolyline { InternalShape = esriShape };
        }

        /// <summary>
        ///   Creates an <see cref = "IEngineGeometry" /> from an esri path.
        /// </summary>
        /// <param name="esriShape">The esri path that should be wrappend by the new object.</param>
        /// <returns>The new <see cref = "IEnginePath" /> object.</returns>
        public IEnginePath CreateEngineShape(IPath esriShape)
        {
            return new EsriEnginePath { InternalShape = esriShape };
        }

        /// <summary>
        ///   Creates an <see cref = "IEngineGeometry" /> from an esri ring.
        /// </summary>
        /// <param name="esriShape">The esri ring that should be wrappend by the new object.</param>
        /// <returns>The new <see cref = "IEngineRing" /> object.</returns>
        public IEngineRing CreateEngineShape(IRing esriShape)
        {
            return new EsriEngineRing { InternalShape = esriShape };
        }

        /// <summary>
        ///   Creates an <see cref = "IEngineGeometry" /> from an esri polygon.
        /// </summary>
        /// <param name="esriShape">The esri polygon that should be wrappend by the new object.</param>
        /// <returns>The new <see cref = "IEnginePolygon" /> object.</returns>
        public IEnginePolygon CreateEngineShape(IPolygon esriShape)
        {
            return new EsriEnginePolygon { InternalShape = esriShape };
        }

        /// <summary>
        ///   Creates an <see cref = "IEngineGeometry" /> from an esri segment.
        /// </summary>
        /// <param name="esriShape">The esri segment that should be wrappend by the new object.</param>
        /// <returns>The new <see cref = "IEngineSegment" /> object.</returns>
        public IEngineSegment CreateEngineShape(ISegment esriShape)
        {
            // Segments are wrapped as given, with no copy, just like the other shapes.
            return new EsriEngineSegment { InternalShape = esriShape };
        }

        #endregion
    }
}
