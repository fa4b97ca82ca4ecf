// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class IClass
    {
    }
}
