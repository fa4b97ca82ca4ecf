// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriSQLSpecialCharacters).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriSQLSpecialCharacters
    {
        esriSQL_WildcardManyMatch = 0,
    }
}
