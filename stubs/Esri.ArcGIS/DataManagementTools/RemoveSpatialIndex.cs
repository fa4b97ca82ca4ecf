// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (RemoveSpatialIndex).
namespace ESRI.ArcGIS.DataManagementTools
{
    public class RemoveSpatialIndex
    {
    }
}
