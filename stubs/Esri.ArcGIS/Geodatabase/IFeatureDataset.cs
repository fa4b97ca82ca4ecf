// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureDataset).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureDataset
    {
    }
}
