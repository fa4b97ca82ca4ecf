// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (PolygonClass).
namespace ESRI.ArcGIS.Geometry
{
    public class PolygonClass : ESRI.ArcGIS.Geometry.IPolygon
    {
    }
}
