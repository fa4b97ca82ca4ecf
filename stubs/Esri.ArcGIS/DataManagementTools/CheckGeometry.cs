// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (CheckGeometry).
namespace ESRI.ArcGIS.DataManagementTools
{
    public class CheckGeometry
    {
    }
}
