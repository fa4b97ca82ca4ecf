// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (CancelTracker).
namespace ESRI.ArcGIS.esriSystem
{
    public class CancelTracker : CancelTrackerClass
    {
    }
}
