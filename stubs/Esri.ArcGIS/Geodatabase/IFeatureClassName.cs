// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureClassName).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureClassName
    {
    }
}
