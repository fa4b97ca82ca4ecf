// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (PointClass).
namespace ESRI.ArcGIS.Geometry
{
    public class PointClass : ESRI.ArcGIS.Geometry.IPoint
    {
    }
}
