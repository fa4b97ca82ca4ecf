// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (MxExtension).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    /// <summary>
    /// Both methods change only the in-memory ComponentCategories list, not the Windows registry as
    /// ArcObjects does.
    /// </summary>
    public class MxExtension
    {
        public static void Register(string regKey)
        {
            ComponentCategories.Register(nameof(MxExtension), regKey);
        }

        public static void Unregister(string regKey)
        {
            ComponentCategories.Unregister(nameof(MxExtension), regKey);
        }
    }
}
