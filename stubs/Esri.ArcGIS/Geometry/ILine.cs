// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ILine).
namespace ESRI.ArcGIS.Geometry
{
    public interface ILine
    {
    }
}
