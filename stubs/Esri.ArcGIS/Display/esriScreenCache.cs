// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriScreenCache).
namespace ESRI.ArcGIS.Display
{
    public enum esriScreenCache
    {
        esriNoScreenCache = -1,
        esriAllScreenCaches = -2,
        esriScreenRecording = -3,
    }
}
