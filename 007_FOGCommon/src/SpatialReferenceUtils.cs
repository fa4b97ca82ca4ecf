using ESRI.ArcGIS.Geometry;

namespace FOG.Common
{
    /// <summary>
    /// Comparisons of spatial references.
    /// </summary>
    public static class SpatialReferenceUtils
    {
        /// <summary>
        /// True when data of the one reference can be taken into the other (same coordinate
        /// system, precision aside).
        /// </summary>
        public static bool AreSpatialReferencesCompatible(ISpatialReference first, ISpatialReference second)
        {
            return GeometryUtils.AreCoordinateSystemsCompatible(first, second);
        }
    }
}
