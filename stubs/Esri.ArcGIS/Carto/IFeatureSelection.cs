// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IFeatureSelection).
namespace ESRI.ArcGIS.Carto
{
    public interface IFeatureSelection
    {
    }
}
