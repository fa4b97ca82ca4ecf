// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriSQLFunctionName).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriSQLFunctionName
    {
        esriSQLFunctionIfNull = 0,
        esriSQL_CHARLENGTH = 1,
        esriSQL_UCASE = 2,
        esriSQL_UPPER = 3,
    }
}
