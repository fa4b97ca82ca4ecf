// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IUnknownCoordinateSystem).
namespace ESRI.ArcGIS.Geometry
{
    public interface IUnknownCoordinateSystem : ISpatialReference
    {
    }
}
