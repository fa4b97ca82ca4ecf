// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (FeatureLayerClass).
namespace ESRI.ArcGIS.Carto
{
    public class FeatureLayerClass : ESRI.ArcGIS.Carto.IFeatureLayer
    {
    }
}
