// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (AddField).
namespace ESRI.ArcGIS.DataManagementTools
{
    public class AddField
    {
    }
}
