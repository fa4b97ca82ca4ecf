// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IGeometryBag).
namespace ESRI.ArcGIS.Geometry
{
    public interface IGeometryBag : IGeometry
    {
    }
}
