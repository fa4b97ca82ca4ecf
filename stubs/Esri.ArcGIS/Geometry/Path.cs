// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (Path).
namespace ESRI.ArcGIS.Geometry
{
    public class Path : ESRI.ArcGIS.Geometry.PathClass
    {
    }
}
