// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (SimpleRendererClass).
namespace ESRI.ArcGIS.Carto
{
    public class SimpleRendererClass : ESRI.ArcGIS.Carto.ISimpleRenderer
    {
    }
}
