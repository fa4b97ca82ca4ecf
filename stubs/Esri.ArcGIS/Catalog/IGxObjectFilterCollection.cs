// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxObjectFilterCollection).
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxObjectFilterCollection
    {
        IGxObjectFilter DefaultFilter { get; }
        void AddFilter(IGxObjectFilter filter, bool defaultFilter);
        void RemoveAllFilters();
    }
}
