using ESRI.ArcGIS.Geometry;

namespace FOG.Common.ArcGisSystem.Geometries
{
    /// <summary>
    /// Checks and clean-up of geometries drawn on the map.
    /// </summary>
    public static class GeometryUtils
    {
        public static bool IsNullOrEmpty(IGeometry geometry)
        {
            return geometry == null || geometry.IsEmpty;
        }

        /// <summary>
        /// Makes the geometry topologically simple in place (closes rings, removes self
        /// intersections and repeated vertices). With <paramref name="force"/> a geometry known as
        /// simple is simplified again. Points and empty geometries are left as they are.
        /// </summary>
        public static void Simplify(IGeometry geometry, bool force = false)
        {
            if (IsNullOrEmpty(geometry))
            {
                return;
            }
            var topologicalOperator = geometry as ITopologicalOperator2;
            if (topologicalOperator == null)
            {
                return;
            }
            if (force)
            {
                topologicalOperator.IsKnownSimple_2 = false;
            }
            topologicalOperator.Simplify();
        }
    }
}
