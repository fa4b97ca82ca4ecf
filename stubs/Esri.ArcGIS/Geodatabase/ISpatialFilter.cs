// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (ISpatialFilter).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ISpatialFilter
    {
    }
}
