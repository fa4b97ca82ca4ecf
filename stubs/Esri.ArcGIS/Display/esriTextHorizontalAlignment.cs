// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriTextHorizontalAlignment).
namespace ESRI.ArcGIS.Display
{
    public enum esriTextHorizontalAlignment
    {
        esriTHALeft = 0,
        esriTHACenter = 1,
        esriTHARight = 2,
        esriTHAFull = 3,
    }
}
