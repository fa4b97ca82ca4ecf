// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (MakeFeatureLayer).
namespace ESRI.ArcGIS.DataManagementTools
{
    public class MakeFeatureLayer
    {
    }
}
