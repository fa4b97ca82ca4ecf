// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ISpatialReferenceResolution).
namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReferenceResolution
    {
    }
}
