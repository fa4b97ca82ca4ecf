// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (IGeoProcessorResult2).
namespace ESRI.ArcGIS.Geoprocessing
{
    public interface IGeoProcessorResult2
    {
    }
}
