// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRelationshipClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRelationshipClass
    {
        IObjectClass OriginClass { get; }
        IObjectClass DestinationClass { get; }
        string OriginPrimaryKey { get; }
        string OriginForeignKey { get; }
        esriRelCardinality Cardinality { get; }
    }
}
