// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (Polyline).
namespace ESRI.ArcGIS.Geometry
{
    public class Polyline : ESRI.ArcGIS.Geometry.PolylineClass
    {
    }
}
