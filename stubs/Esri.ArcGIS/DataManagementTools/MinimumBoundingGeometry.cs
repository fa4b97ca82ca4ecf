// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (MinimumBoundingGeometry).
namespace ESRI.ArcGIS.DataManagementTools
{
    public class MinimumBoundingGeometry
    {
    }
}
