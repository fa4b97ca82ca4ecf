// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (AddSpatialIndex).
namespace ESRI.ArcGIS.DataManagementTools
{
    public class AddSpatialIndex
    {
    }
}
