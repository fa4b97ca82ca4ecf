// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (SpatialReferenceEnvironment).
namespace ESRI.ArcGIS.Geometry
{
    public class SpatialReferenceEnvironment : ESRI.ArcGIS.Geometry.SpatialReferenceEnvironmentClass
    {
    }
}
