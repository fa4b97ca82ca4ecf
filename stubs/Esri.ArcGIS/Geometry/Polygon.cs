// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (Polygon).
namespace ESRI.ArcGIS.Geometry
{
    public class Polygon : ESRI.ArcGIS.Geometry.PolygonClass
    {
    }
}
