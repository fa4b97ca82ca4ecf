// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (IGPUtilities).
namespace ESRI.ArcGIS.Geoprocessing
{
    public interface IGPUtilities
    {
    }
}
