// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureClassContainer).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureClassContainer
    {
    }
}
