/*
 * Builds a two-vertex polyline from a runoff source to a connection point. Each input is reduced
 * to a single point, projected into OutputSpatialReference, and the two are joined with the source
 * first. A null or empty input yields an empty polyline instead of an exception. A geometry type
 * the simplify methods do not handle throws ArgumentException.
 */
using System;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    /// <inheritdoc/>
    public class He7SingleConnectionGeometryBuilder : IHe7SingleConnectionGeometryBuilder
    {
        /// <inheritdoc />
        public ISpatialReference OutputSpatialReference { get; set; }

        /// <inheritdoc />
        public IGeometry CreateConnectionGeometry(IGeometry connectionPointGeometry, IGeometry catchmentOrSiteGeometry)
        {
            // Check if either parameter is null or empty
            if (GeometryUtils.IsNullOrEmpty(connectionPointGeometry) ||
                GeometryUtils.IsNullOrEmpty(catchmentOrSiteGeometry))
            {
                // The empty result is still a polyline in the output reference, so callers always
                // get the same geometry type.
                return GeometryUtils.CreateEmptyGeometry(esriGeometryType.esriGeometryPolyline, OutputSpatialReference);
            }

            // Both simplify methods return only IPoint or throw, so these casts hold.
            var connectAt = (IPoint)SimplifyConnectionPointGeometry(connectionPointGeometry);
            GeometryUtils.Project(connectAt, OutputSpatialReference);
            var sourceAt = (IPoint) SimplifyRunoffSourceGeometry(catchmentOrSiteGeometry);
            GeometryUtils.Project(sourceAt, OutputSpatialReference);

            // Vertex order is source first, connection point second.
            return GeometryUtils.CreatePolyline(new[] {sourceAt, connectAt});
        }

        /// <inheritdoc />
        public IGeometry SimplifyConnectionPointGeometry(IGeometry connectionPointGeometry)
        {
            IPoint simplePoint;
            // Any curve, including a polyline, is handled here before the point case.
            if (connectionPointGeometry is ICurve)
            {
                var curve = connectionPointGeometry as ICurve;
                // As a ratio, 0.5 is half the curve's length, so a 100 m pipe yields the point 50
                // m along it; with no extension, the point stays on the curve.
                simplePoint = new PointClass();
                // Pick middle point
                curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, simplePoint);
            }
            else if (connectionPointGeometry is IPoint)
            {
                // A copy is returned, so later changes to the result do not reach the caller's
                // geometry.
                simplePoint = GeometryUtils.CreateCopy((IPoint)connectionPointGeometry);
            }
            else
            {
                throw new ArgumentException("Enexpected geometry type", nameof(connectionPointGeometry));
            }

            return simplePoint;
        }

        /// <inheritdoc />
        public IGeometry SimplifyRunoffSourceGeometry(IGeometry catchmentOrSiteGeometry)
        {
            IPoint simplePoint;

            // Polygons are tested first; any other non-point type falls through to the exception.
            if (catchmentOrSiteGeometry is IPolygon)
            {
                // Check for an empty (in terms of area) polygon
                if (((IArea)catchmentOrSiteGeometry).Area == 0)
                {
                    // The new point takes the polygon's spatial reference.
                    var polygon = catchmentOrSiteGeometry as IPolygon;
                    // Use the middle between its from point and its to point.
                    simplePoint = GeometryUtils.CreatePoint(
                        polygon.FromPoint.X + (polygon.ToPoint.X - polygon.FromPoint.X) / 2,
                        polygon.FromPoint.Y + (polygon.ToPoint.Y - polygon.FromPoint.Y) / 2,
                        polygon.SpatialReference);
                }
                else
                {
                    // For a polygon with area, its centroid is used.
                    simplePoint = ((IArea)catchmentOrSiteGeometry).Centroid;
                }
            }
            else if (catchmentOrSiteGeometry is IPoint)
            {
                // The copy keeps later projection of the result off the caller's point.
                simplePoint = GeometryUtils.CreateCopy((IPoint)catchmentOrSiteGeometry);
            }
            else
            {
                throw new ArgumentException("Enexpected geometry type", nameof(catchmentOrSiteGeometry));
            }

            return simplePoint;
        }
    }
}
