// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriLineJoinStyle).
namespace ESRI.ArcGIS.Display
{
    public enum esriLineJoinStyle
    {
        esriLJSMitre = 0,
        esriLJSRound = 1,
        esriLJSBevel = 2,
    }
}
