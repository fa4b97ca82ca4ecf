// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxObjectContainer).
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxObjectContainer
    {
    }
}
