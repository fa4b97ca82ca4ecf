/*
 * Returns a shape's area in hectares, or 0 when the shape is null, empty or not an area. A shape
 * in geographic coordinates is measured on a projected copy, so the caller's geometry is not
 * reprojected.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Auxiliaries
{
    internal static class He7GeometryAreaCalculator
    {
        public static double CalculateGeometryAreaInHectars(IGeometry shape, ISpatialReference calculationSpatialReference)
        {
            var result = 0.0;
            if (!GeometryUtils.IsNullOrEmpty(shape))
            {
                if (shape.SpatialReference is IGeographicCoordinateSystem)
                {
                    var projectedClone = GeometryUtils.Project(GeometryUtils.CreateCopy(shape), calculationSpatialReference);
                    if (projectedClone is IArea areaToCalculateAs)
                        result = areaToCalculateAs.Area;
                }
                else
                {
                    if (shape is IArea shapeArea)
                        result = shapeArea.Area;
                }
            }

            // The area is taken as square metres, e.g. 25,000 m² × 0.0001 = 2.5 ha.
            result *= 0.0001; //convert m^2 to ha
            return result;
        }
    }
}
