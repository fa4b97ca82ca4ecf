// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IConstructPoint).
namespace ESRI.ArcGIS.Geometry
{
    public interface IConstructPoint
    {
    }
}
