// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (FeatureLayer).
namespace ESRI.ArcGIS.Carto
{
    public class FeatureLayer : ESRI.ArcGIS.Carto.FeatureLayerClass
    {
    }
}
