// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILayerEffects).
namespace ESRI.ArcGIS.Carto
{
    public interface ILayerEffects
    {
    }
}
