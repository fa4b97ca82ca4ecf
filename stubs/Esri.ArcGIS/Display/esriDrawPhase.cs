// Stands in for the ArcObjects library ESRI.ArcGIS.Display (esriDrawPhase).
namespace ESRI.ArcGIS.Display
{
    public enum esriDrawPhase
    {
        esriDPGeography = 0,
    }
}
