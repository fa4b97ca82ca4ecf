// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (RasterLayerClass).
namespace ESRI.ArcGIS.Carto
{
    public class RasterLayerClass : ESRI.ArcGIS.Carto.IRasterLayer
    {
    }
}
