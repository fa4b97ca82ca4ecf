// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (Append).
namespace ESRI.ArcGIS.DataManagementTools
{
    public class Append
    {
    }
}
