// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (IGPUtilities2).
namespace ESRI.ArcGIS.Geoprocessing
{
    public interface IGPUtilities2
    {
    }
}
