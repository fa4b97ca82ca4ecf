// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxObjectFilter).
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxObjectFilter
    {
    }
}
