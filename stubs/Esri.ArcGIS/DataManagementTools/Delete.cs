// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (Delete).
namespace ESRI.ArcGIS.DataManagementTools
{
    public class Delete
    {
    }
}
