// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (Project).
namespace ESRI.ArcGIS.DataManagementTools
{
    public class Project
    {
    }
}
