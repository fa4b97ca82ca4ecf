// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IEnumRelationshipClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IEnumRelationshipClass
    {
        IRelationshipClass Next();
        void Reset();
    }
}
