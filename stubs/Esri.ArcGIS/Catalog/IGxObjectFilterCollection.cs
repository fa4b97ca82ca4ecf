// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxObjectFilterCollection).
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxObjectFilterCollection
    {
    }
}
