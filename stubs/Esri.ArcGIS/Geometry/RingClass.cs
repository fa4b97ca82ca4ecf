// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (RingClass).
namespace ESRI.ArcGIS.Geometry
{
    public class RingClass : ESRI.ArcGIS.Geometry.IRing
    {
    }
}
