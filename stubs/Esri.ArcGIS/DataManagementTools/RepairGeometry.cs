// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (RepairGeometry).
namespace ESRI.ArcGIS.DataManagementTools
{
    public class RepairGeometry
    {
    }
}
