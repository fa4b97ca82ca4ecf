// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (esriExtensionState).
namespace ESRI.ArcGIS.esriSystem
{
    public enum esriExtensionState
    {
        esriESEnabled = 1,
        esriESDisabled = 2,
        esriESUnavailable = 4,
    }
}
