// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (esriRelCardinality).
namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriRelCardinality
    {
        esriRelCardinalityOneToOne = 1,
        esriRelCardinalityOneToMany = 2,
        esriRelCardinalityManyToMany = 3,
    }
}
