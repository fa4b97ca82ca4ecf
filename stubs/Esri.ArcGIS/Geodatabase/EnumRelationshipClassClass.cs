// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (EnumRelationshipClassClass).
namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>The relationship classes of a class: the in-memory workspace keeps none.</summary>
    public class EnumRelationshipClassClass : IEnumRelationshipClass
    {
        public IRelationshipClass Next() => null;

        public void Reset()
        {
        }
    }
}
