// Stands in for the ArcObjects library ESRI.ArcGIS.Display (RgbColorClass).
namespace ESRI.ArcGIS.Display
{
    public class RgbColorClass : ESRI.ArcGIS.Display.IRgbColor
    {
    }
}
