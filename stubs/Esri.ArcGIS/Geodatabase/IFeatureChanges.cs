// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureChanges).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureChanges
    {
    }
}
