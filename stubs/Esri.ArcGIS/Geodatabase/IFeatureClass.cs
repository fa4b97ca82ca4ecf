// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class IFeatureClass
    {
    }
}
