// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (MxCommandBars).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    /// <summary>
    /// Both methods touch only the in-memory ComponentCategories list, not the Windows registry
    /// that ArcObjects writes to.
    /// </summary>
    public class MxCommandBars
    {
        public static void Register(string regKey)
        {
            ComponentCategories.Register(nameof(MxCommandBars), regKey);
        }

        public static void Unregister(string regKey)
        {
            ComponentCategories.Unregister(nameof(MxCommandBars), regKey);
        }
    }
}
