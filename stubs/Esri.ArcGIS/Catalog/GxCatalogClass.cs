// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxCatalogClass).
namespace ESRI.ArcGIS.Catalog
{
    /// <summary>The catalog a browse dialog works in; once closed it stays closed.</summary>
    public class GxCatalogClass : IGxCatalog
    {
        public bool IsClosed { get; private set; }

        public void Close()
        {
            IsClosed = true;
        }
    }
}
