// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (QuantileClass).
namespace ESRI.ArcGIS.esriSystem
{
    public class QuantileClass
    {
    }
}
