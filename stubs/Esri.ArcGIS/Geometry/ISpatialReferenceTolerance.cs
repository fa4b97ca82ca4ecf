// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ISpatialReferenceTolerance).
namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReferenceTolerance
    {
    }
}
