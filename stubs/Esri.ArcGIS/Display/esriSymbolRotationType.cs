// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriSymbolRotationType).
namespace ESRI.ArcGIS.Display
{
    public enum esriSymbolRotationType
    {
        esriRotateSymbolIndependently = 0,
    }
}
