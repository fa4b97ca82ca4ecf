// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IArea).
namespace ESRI.ArcGIS.Geometry
{
    public interface IArea
    {
    }
}
