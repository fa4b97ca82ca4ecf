// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IMemoryRelationshipClassFactory).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IMemoryRelationshipClassFactory
    {
    }
}
