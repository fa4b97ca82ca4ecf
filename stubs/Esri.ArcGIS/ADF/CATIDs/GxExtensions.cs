// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (GxExtensions).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    /// <summary>
    /// Both methods edit the in-memory ComponentCategories list only, and never the Windows
    /// registry as ArcObjects does.
    /// </summary>
    public class GxExtensions
    {
        public static void Register(string regKey)
        {
            ComponentCategories.Register(nameof(GxExtensions), regKey);
        }

        public static void Unregister(string regKey)
        {
            ComponentCategories.Unregister(nameof(GxExtensions), regKey);
        }
    }
}
