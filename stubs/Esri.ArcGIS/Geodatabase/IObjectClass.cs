// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IObjectClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class IObjectClass
    {
    }
}
