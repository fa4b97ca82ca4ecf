// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IDisplayRelationshipClass).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public interface IDisplayRelationshipClass
    {
        IRelationshipClass RelationshipClass { get; }
        esriJoinType JoinType { get; }
        void DisplayRelationshipClass(IRelationshipClass relClass, esriJoinType JoinType);
    }
}
