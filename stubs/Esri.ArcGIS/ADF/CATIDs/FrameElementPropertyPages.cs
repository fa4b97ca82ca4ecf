// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (FrameElementPropertyPages).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    /// <summary>
    /// Register and Unregister only change the in-memory ComponentCategories list, not the Windows
    /// registry keys that ArcObjects writes and removes.
    /// </summary>
    public class FrameElementPropertyPages
    {
        public static void Register(string regKey)
        {
            ComponentCategories.Register(nameof(FrameElementPropertyPages), regKey);
        }

        public static void Unregister(string regKey)
        {
            ComponentCategories.Unregister(nameof(FrameElementPropertyPages), regKey);
        }
    }
}
