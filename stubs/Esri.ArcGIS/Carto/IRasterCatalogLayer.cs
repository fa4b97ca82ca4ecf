// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IRasterCatalogLayer).
namespace ESRI.ArcGIS.Carto
{
    public interface IRasterCatalogLayer
    {
    }
}
