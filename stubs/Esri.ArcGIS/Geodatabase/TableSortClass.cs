// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (TableSortClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class TableSortClass
    {
    }
}
