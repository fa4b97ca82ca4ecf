// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (RasterLayer).
namespace ESRI.ArcGIS.Carto
{
    public class RasterLayer : RasterLayerClass
    {
    }
}
