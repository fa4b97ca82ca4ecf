// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (QueryFilter).
namespace ESRI.ArcGIS.Geodatabase
{
    public class QueryFilter : ESRI.ArcGIS.Geodatabase.QueryFilterClass
    {
    }
}
