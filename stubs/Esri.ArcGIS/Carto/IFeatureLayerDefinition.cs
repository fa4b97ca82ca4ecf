// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IFeatureLayerDefinition).
namespace ESRI.ArcGIS.Carto
{
    public interface IFeatureLayerDefinition
    {
    }
}
