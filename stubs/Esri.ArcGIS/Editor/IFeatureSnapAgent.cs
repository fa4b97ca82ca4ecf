// Stands in for the ArcObjects library ESRI.ArcGIS.Editor (IFeatureSnapAgent).
namespace ESRI.ArcGIS.Editor
{
    public interface IFeatureSnapAgent
    {
    }
}
