// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (WKSPointZ).
namespace ESRI.ArcGIS.esriSystem
{
    public struct WKSPointZ
    {
    }
}
