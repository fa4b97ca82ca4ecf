// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (WKSPoint).
namespace ESRI.ArcGIS.esriSystem
{
    public struct WKSPoint
    {
    }
}
