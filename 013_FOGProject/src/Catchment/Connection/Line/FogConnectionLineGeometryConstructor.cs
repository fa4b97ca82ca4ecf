using System;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Connection.Line
{
    /// <summary>
    /// Contains method for output connections
    /// </summary>
    public class FogConnectionLineGeometryConstructor
    {
        /// <summary>
        /// structure
        /// </summary>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Create constructor
        /// </summary>
        /// <param name="structure"></param>
        public FogConnectionLineGeometryConstructor(IFogStructure structure)
        {
            if (structure == null)
            {
                throw new ArgumentNullException("structure");
            }
            Structure = structure;
        }

        /// <summary>
        /// Create geometry if source is invalid
        /// </summary>
        /// <returns></returns>
        private IGeometry CreateEmptyConnectionGeometry()
        {
            var spatialReference = Structure["ConnectionLine"].ESRISpatialReference;
            return GeometryUtils.CreateEmptyGeometry(esriGeometryType.esriGeometryPolyline, spatialReference);
        }

        /// <summary>
        /// Create output connection from source and target
        /// </summary>
        /// <param name="sourceGeometry">sources geometry</param>
        /// <param name="targetGeometry">target geometry</param>
        /// <returns></returns>
        public IGeometry CreateConnectionGeometry(IGeometry sourceGeometry, IGeometry targetGeometry)
        {
            // Missing source or target gives an empty polyline instead of null, so the row still
            // gets a valid geometry value.
            if (GeometryUtils.IsNullOrEmpty(sourceGeometry) || GeometryUtils.IsNullOrEmpty(targetGeometry))
            {
                // connection require both source and target
                return CreateEmptyConnectionGeometry();
            }
            // calculate connection line end
            var sourcePoint = CreateConnectionLineAnchorPoint(sourceGeometry);
            // Both anchor points are projected into the line layer's spatial reference so the
            // polyline lies in one system.
            var lineSpatialReference = Structure["ConnectionLine"].ESRISpatialReference;
            GeometryUtils.Project(sourcePoint, lineSpatialReference);

            var targetPoint = CreateConnectionLineAnchorPoint(targetGeometry);
            GeometryUtils.Project(targetPoint, lineSpatialReference);
            if (GeometryUtils.IsNullOrEmpty(targetPoint) || GeometryUtils.IsNullOrEmpty(sourcePoint))
            {
                // Unlike the empty-input case above, this path returns null.
                return null;
            }
            // store new geometry
            return GeometryUtils.CreatePolyline(new[] { targetPoint, sourcePoint });
        }

        /// <summary>
        /// Create key point of geometry
        /// </summary>
        /// <param name="originalGeometry">basic geometry</param>
        /// <returns>anchor connection line point</returns>
        public IPoint CreateConnectionLineAnchorPoint(IGeometry originalGeometry)
        {
            if (GeometryUtils.IsNullOrEmpty(originalGeometry))
            {
                // Throws on empty as well as null geometry, so callers must filter first.
                throw new ArgumentNullException("originalGeometry");
            }
            var sourcePolygon = originalGeometry as IPolygon;
            if (sourcePolygon != null)
            {
                // A zero-area polygon has no useful centroid, so the midpoint of its first and
                // last points is used; from (0,0) to (4,2) gives (2,1).
                if (Math.Abs(((IArea)originalGeometry).Area) < Double.Epsilon)
                {
                    // if area is empty then the built point will be the middle between first and last points
                    return GeometryUtils.CreatePoint(
                        (sourcePolygon.ToPoint.X + sourcePolygon.FromPoint.X) / 2,
                        (sourcePolygon.ToPoint.Y + sourcePolygon.FromPoint.Y) / 2,
                        sourcePolygon.SpatialReference);
                }
                return ((IArea)originalGeometry).Centroid;
            }
            var sourceLine = originalGeometry as ICurve;
            if (sourceLine != null)
            {
                var sourcePoint = new PointClass();
                // Ratio 0.5 with asRatio true gives the point halfway along the curve's length.
                sourceLine.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, sourcePoint);
                return sourcePoint;
            }
            var point = originalGeometry as IPoint;
            if (point != null)
            {
                // Returns a copy so later projection of the anchor does not move the source point.
                return GeometryUtils.CreateCopy(point);
            }
            // Types other than polygon, curve or point are rejected.
            throw new ArgumentException("Enexpected geometry type", "originalGeometry");
        }
    }
}
