// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureClassLoad).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureClassLoad
    {
    }
}
