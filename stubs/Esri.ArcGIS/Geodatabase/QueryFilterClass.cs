// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (QueryFilterClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class QueryFilterClass : ESRI.ArcGIS.Geodatabase.IQueryFilter
    {
    }
}
