// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (RasterClassifyColorRampRendererClass).
namespace ESRI.ArcGIS.Carto
{
    public class RasterClassifyColorRampRendererClass : ESRI.ArcGIS.Carto.IRasterClassifyColorRampRenderer
    {
    }
}
