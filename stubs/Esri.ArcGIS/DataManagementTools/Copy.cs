// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (Copy).
namespace ESRI.ArcGIS.DataManagementTools
{
    public class Copy
    {
    }
}
