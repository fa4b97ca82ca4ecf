// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (LineClass).
namespace ESRI.ArcGIS.Geometry
{
    public class LineClass : ESRI.ArcGIS.Geometry.ILine
    {
    }
}
