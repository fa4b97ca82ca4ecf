// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IGdbRasterCatalogLayer).
namespace ESRI.ArcGIS.Carto
{
    public interface IGdbRasterCatalogLayer
    {
    }
}
