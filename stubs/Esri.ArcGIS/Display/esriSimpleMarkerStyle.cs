// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriSimpleMarkerStyle).
namespace ESRI.ArcGIS.Display
{
    public enum esriSimpleMarkerStyle
    {
        esriSMSCircle = 0,
        esriSMSSquare = 1,
        esriSMSCross = 2,
        esriSMSX = 3,
        esriSMSDiamond = 4,
    }
}
