using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.Utils
{
    /// <summary>
    /// HE7 uses custom polygons construction from dab file, that does not contain
    /// all necessary data for correct polygon topology. Therefore some of the polygons
    /// are invalid and their centroid can not be determined. For this polygons the centroid 
    /// is determined by taking the envelope's lower left corner of the geometry.
    /// According to comments by ESRI, this solution is not bulletproof, but a known issue of
    /// the custom geometry, that has to be accepted. At least this provides some sort of stability.
    /// </summary>
    static class He7SafeAreaCentroidProvider
    {
        /// <summary>
        /// Never throws on a polygon whose centroid fails; the point it falls back to is only near
        /// the shape, not inside its center.
        /// </summary>
        public static IPoint GetCentroid(IGeometry geometry)
        {
            try
            {
                return ((IArea) geometry).Centroid;
            }
            catch (System.Exception)
            {
                return geometry.Envelope.LowerLeft;
            }
        }
    }
}
