// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (esriJoinType).
namespace ESRI.ArcGIS.Carto
{
    public enum esriJoinType
    {
        esriLeftOuterJoin = 0,
        esriLeftInnerJoin = 1,
    }
}
