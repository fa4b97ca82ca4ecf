// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IPolygon).
namespace ESRI.ArcGIS.Geometry
{
    public interface IPolygon
    {
    }
}
