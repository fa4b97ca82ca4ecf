// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (CancelTrackerClass).
namespace ESRI.ArcGIS.esriSystem
{
    public class CancelTrackerClass : CancelTracker
    {
    }
}
