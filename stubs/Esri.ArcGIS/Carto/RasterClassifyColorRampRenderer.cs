// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (RasterClassifyColorRampRenderer).
namespace ESRI.ArcGIS.Carto
{
    public class RasterClassifyColorRampRenderer : ESRI.ArcGIS.Carto.RasterClassifyColorRampRendererClass
    {
    }
}
