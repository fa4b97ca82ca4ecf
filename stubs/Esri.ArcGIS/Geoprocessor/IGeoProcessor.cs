// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (IGeoProcessor).
namespace ESRI.ArcGIS.Geoprocessor
{
    public interface IGeoProcessor : ESRI.ArcGIS.Geoprocessing.IGeoProcessor
    {
    }
}
