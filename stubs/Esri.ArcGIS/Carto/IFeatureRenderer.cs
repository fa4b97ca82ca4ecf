// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IFeatureRenderer).
namespace ESRI.ArcGIS.Carto
{
    public interface IFeatureRenderer
    {
    }
}
