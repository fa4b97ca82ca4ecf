// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessing (esriMessageSeverity).
namespace ESRI.ArcGIS.Geoprocessing
{
    public enum esriMessageSeverity
    {
        esriMessageSeverityInformative = 0,
        esriMessageSeverityWarning = 1,
        esriMessageSeverityError = 2,
        esriMessageSeverityAbort = 3,
    }
}
