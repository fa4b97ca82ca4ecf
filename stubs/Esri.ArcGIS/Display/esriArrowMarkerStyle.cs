// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriArrowMarkerStyle).
namespace ESRI.ArcGIS.Display
{
    public enum esriArrowMarkerStyle
    {
        esriAMSPlain = 0,
    }
}
