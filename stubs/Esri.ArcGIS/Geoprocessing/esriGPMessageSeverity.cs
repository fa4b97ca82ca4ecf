// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (esriGPMessageSeverity).
namespace ESRI.ArcGIS.Geoprocessing
{
    public enum esriGPMessageSeverity
    {
        esriGPMessageSeverityInformative = 0,
        esriGPMessageSeverityWarning = 1,
        esriGPMessageSeverityError = 2,
    }
}
