// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (ControlsCommands).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    /// <summary>
    /// Register and Unregister only edit the in-memory list in ComponentCategories, not the Windows
    /// registry as ArcObjects does.
    /// </summary>
    public class ControlsCommands
    {
        public static void Register(string regKey)
        {
            ComponentCategories.Register(nameof(ControlsCommands), regKey);
        }

        public static void Unregister(string regKey)
        {
            ComponentCategories.Unregister(nameof(ControlsCommands), regKey);
        }
    }
}
