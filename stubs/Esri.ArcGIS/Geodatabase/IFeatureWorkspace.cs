// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureWorkspace).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureWorkspace
    {
    }
}
