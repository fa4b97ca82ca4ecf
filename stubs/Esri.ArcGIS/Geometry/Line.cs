// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (Line, the coclass interface of LineClass).
namespace ESRI.ArcGIS.Geometry
{
    public interface Line : ILine
    {
    }
}
