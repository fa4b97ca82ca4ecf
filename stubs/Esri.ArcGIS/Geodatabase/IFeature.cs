// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeature).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeature
    {
    }
}
