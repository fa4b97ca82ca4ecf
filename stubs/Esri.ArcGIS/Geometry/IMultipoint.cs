// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IMultipoint).
namespace ESRI.ArcGIS.Geometry
{
    public interface IMultipoint : IGeometry
    {
    }
}
