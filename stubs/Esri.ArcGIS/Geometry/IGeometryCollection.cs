// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IGeometryCollection).
namespace ESRI.ArcGIS.Geometry
{
    public interface IGeometryCollection
    {
    }
}
