// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IPoint).
namespace ESRI.ArcGIS.Geometry
{
    public interface IPoint
    {
    }
}
