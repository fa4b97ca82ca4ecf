// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (EqualIntervalClass).
namespace ESRI.ArcGIS.esriSystem
{
    public class EqualIntervalClass
    {
    }
}
