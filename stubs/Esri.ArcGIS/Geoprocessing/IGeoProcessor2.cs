// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (IGeoProcessor2).
namespace ESRI.ArcGIS.Geoprocessing
{
    public interface IGeoProcessor2
    {
    }
}
