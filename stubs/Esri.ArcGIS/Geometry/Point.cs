// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (Point).
namespace ESRI.ArcGIS.Geometry
{
    public class Point : ESRI.ArcGIS.Geometry.PointClass
    {
    }
}
