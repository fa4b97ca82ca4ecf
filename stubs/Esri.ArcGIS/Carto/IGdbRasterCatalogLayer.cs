// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IGdbRasterCatalogLayer).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
    public interface IGdbRasterCatalogLayer
    {
        IArray Renderers { get; set; }
    }
}
