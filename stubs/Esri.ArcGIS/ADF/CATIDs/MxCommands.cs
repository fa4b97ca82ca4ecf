// Stands in for the ArcObjects library ESRI.ArcGIS.ADF.CATIDs (MxCommands).
namespace ESRI.ArcGIS.ADF.CATIDs
{
    public class MxCommands
    {
        public static void Register(string regKey)
        {
            ComponentCategories.Register(nameof(MxCommands), regKey);
        }

        public static void Unregister(string regKey)
        {
            ComponentCategories.Unregister(nameof(MxCommands), regKey);
        }
    }
}
