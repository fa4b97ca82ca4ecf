// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (Merge).
namespace ESRI.ArcGIS.DataManagementTools
{
    public class Merge
    {
    }
}
