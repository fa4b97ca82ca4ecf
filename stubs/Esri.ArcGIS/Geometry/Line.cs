// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (Line).
namespace ESRI.ArcGIS.Geometry
{
    public class Line : ESRI.ArcGIS.Geometry.LineClass
    {
    }
}
