// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (PathClass).
namespace ESRI.ArcGIS.Geometry
{
    public class PathClass : ESRI.ArcGIS.Geometry.IPath
    {
    }
}
