// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IMemoryRelationshipClassFactory).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IMemoryRelationshipClassFactory
    {
        IRelationshipClass Open(string Name, IObjectClass OriginClass, string OriginPrimaryKey, IObjectClass DestinationClass, string OriginForeignKey, string ForwardPathLabel, string BackwardPathLabel, esriRelCardinality Cardinality);
    }
}
