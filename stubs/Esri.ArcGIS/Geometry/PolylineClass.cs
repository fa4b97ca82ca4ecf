// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (PolylineClass).
namespace ESRI.ArcGIS.Geometry
{
    public class PolylineClass : ESRI.ArcGIS.Geometry.IPolyline
    {
    }
}
