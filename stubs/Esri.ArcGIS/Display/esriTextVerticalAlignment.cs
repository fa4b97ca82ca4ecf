// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriTextVerticalAlignment).
namespace ESRI.ArcGIS.Display
{
    public enum esriTextVerticalAlignment
    {
        esriTVATop = 0,
        esriTVACenter = 1,
        esriTVABaseline = 2,
        esriTVABottom = 3,
    }
}
