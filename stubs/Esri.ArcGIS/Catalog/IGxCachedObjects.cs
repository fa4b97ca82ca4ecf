// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxCachedObjects).
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxCachedObjects
    {
    }
}
