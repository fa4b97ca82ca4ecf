// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriGradientFillStyle).
namespace ESRI.ArcGIS.Display
{
    public enum esriGradientFillStyle
    {
        esriGFSLinear = 0,
    }
}
