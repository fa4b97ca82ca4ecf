/*
 * Checks a polygon in a fixed order (null, empty, not closed, no exterior ring) and stops at the
 * first failure with its reason text; a passing polygon gives an empty reason.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.FOG2DTools.Utilities
{
    internal static class GeometryTools
    {
        public static bool CheckPolygonGeometry(IPolygon4 polygon, out string errorType)
        {
            if (polygon == null)
            {
                errorType = "null geometry";
                return false;
            }
            if (polygon.IsEmpty)
            {
                errorType = "empty geometry";
                return false;
            }
            if (!polygon.IsClosed)
            {
                errorType = "is not closed";
                return false;
            }
            // A polygon without any exterior ring is reported under the orientation reason.
            if (polygon.ExteriorRingCount < 1)
            {
                errorType = "wrong orientation";
                return false;
            }
            errorType = "";
            return true;
        }
    }
}
