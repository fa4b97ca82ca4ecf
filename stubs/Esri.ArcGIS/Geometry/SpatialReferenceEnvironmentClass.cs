// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (SpatialReferenceEnvironmentClass).
namespace ESRI.ArcGIS.Geometry
{
    public class SpatialReferenceEnvironmentClass : SpatialReferenceEnvironment
    {
    }
}
