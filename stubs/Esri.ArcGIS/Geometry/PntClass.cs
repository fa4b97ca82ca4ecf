// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (PntClass).
namespace ESRI.ArcGIS.Geometry
{
    public class PntClass : ESRI.ArcGIS.Geometry.IPnt
    {
    }
}
