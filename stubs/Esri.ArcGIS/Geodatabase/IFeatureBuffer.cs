// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureBuffer).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureBuffer
    {
    }
}
