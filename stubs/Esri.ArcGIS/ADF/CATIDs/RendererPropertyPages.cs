// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (RendererPropertyPages).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    /// <summary>
    /// Register and Unregister only touch the in-memory ComponentCategories list, whereas
    /// ArcObjects writes the Windows registry.
    /// </summary>
    public class RendererPropertyPages
    {
        public static void Register(string regKey)
        {
            ComponentCategories.Register(nameof(RendererPropertyPages), regKey);
        }

        public static void Unregister(string regKey)
        {
            ComponentCategories.Unregister(nameof(RendererPropertyPages), regKey);
        }
    }
}
