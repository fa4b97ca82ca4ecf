// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IFeatureLayerDefinition2).
namespace ESRI.ArcGIS.Carto
{
    public interface IFeatureLayerDefinition2
    {
    }
}
