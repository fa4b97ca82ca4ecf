// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriSimpleLineStyle).
namespace ESRI.ArcGIS.Display
{
    public enum esriSimpleLineStyle
    {
        esriSLSSolid = 0,
        esriSLSDash = 1,
        esriSLSDot = 2,
        esriSLSDashDot = 3,
        esriSLSDashDotDot = 4,
        esriSLSNull = 5,
        esriSLSInsideFrame = 6,
    }
}
