// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IGeoFeatureLayer).
namespace ESRI.ArcGIS.Carto
{
    public interface IGeoFeatureLayer
    {
    }
}
