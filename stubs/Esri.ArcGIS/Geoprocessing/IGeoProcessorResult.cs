// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (IGeoProcessorResult).
namespace ESRI.ArcGIS.Geoprocessing
{
    public interface IGeoProcessorResult
    {
    }
}
