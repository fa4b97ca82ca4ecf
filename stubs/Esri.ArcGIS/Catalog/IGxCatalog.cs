// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxCatalog).
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxCatalog
    {
        void Close();
    }
}
