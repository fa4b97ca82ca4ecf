// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IPolygon4).
namespace ESRI.ArcGIS.Geometry
{
    public interface IPolygon4
    {
    }
}
