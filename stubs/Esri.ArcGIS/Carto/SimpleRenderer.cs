// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (SimpleRenderer).
namespace ESRI.ArcGIS.Carto
{
    public class SimpleRenderer : ESRI.ArcGIS.Carto.SimpleRendererClass
    {
    }
}
