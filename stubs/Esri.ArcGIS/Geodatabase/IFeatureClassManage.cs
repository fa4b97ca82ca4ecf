// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureClassManage).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureClassManage
    {
    }
}
