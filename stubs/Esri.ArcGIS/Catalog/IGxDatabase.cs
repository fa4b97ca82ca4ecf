// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (IGxDatabase).
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxDatabase
    {
    }
}
