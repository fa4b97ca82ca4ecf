// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ISpatialReference).
namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReference
    {
    }
}
