// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRelationshipClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class IRelationshipClass
    {
    }
}
