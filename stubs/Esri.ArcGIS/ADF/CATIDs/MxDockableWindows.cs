// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (MxDockableWindows).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    /// <summary>
    /// Register and Unregister only edit the in-memory ComponentCategories list, leaving the
    /// Windows registry alone, unlike ArcObjects.
    /// </summary>
    public class MxDockableWindows
    {
        public static void Register(string regKey)
        {
            ComponentCategories.Register(nameof(MxDockableWindows), regKey);
        }

        public static void Unregister(string regKey)
        {
            ComponentCategories.Unregister(nameof(MxDockableWindows), regKey);
        }
    }
}
