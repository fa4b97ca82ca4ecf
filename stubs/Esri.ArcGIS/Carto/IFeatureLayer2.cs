// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IFeatureLayer2).
namespace ESRI.ArcGIS.Carto
{
    public interface IFeatureLayer2
    {
    }
}
