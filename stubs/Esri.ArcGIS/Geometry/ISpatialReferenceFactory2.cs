// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ISpatialReferenceFactory2).
namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReferenceFactory2 : ISpatialReferenceFactory
    {
    }
}
