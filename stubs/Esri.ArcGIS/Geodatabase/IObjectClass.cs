// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IObjectClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IObjectClass : IClass
    {
        int ObjectClassID { get; }
        string AliasName { get; }
        IEnumRelationshipClass get_RelationshipClasses(esriRelRole role);
        ESRI.ArcGIS.esriSystem.IndexedProperty<esriRelRole, IEnumRelationshipClass> RelationshipClasses { get; }
    }
}
