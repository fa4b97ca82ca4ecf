// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriLineCapStyle).
namespace ESRI.ArcGIS.Display
{
    public enum esriLineCapStyle
    {
        esriLCSButt = 0,
        esriLCSRound = 1,
        esriLCSSquare = 2,
    }
}
