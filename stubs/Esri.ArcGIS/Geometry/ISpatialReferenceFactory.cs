// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ISpatialReferenceFactory).
namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReferenceFactory
    {
    }
}
