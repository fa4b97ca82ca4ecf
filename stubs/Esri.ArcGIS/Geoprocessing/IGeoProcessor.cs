// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (IGeoProcessor).
namespace ESRI.ArcGIS.Geoprocessing
{
    public interface IGeoProcessor
    {
    }
}
