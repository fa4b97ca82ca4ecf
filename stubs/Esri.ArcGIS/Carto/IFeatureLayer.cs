// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IFeatureLayer).
namespace ESRI.ArcGIS.Carto
{
    public interface IFeatureLayer
    {
    }
}
