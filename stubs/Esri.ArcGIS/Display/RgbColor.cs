// Stands in for the ArcObjects library ESRI.ArcGIS.Display (RgbColor).
namespace ESRI.ArcGIS.Display
{
    public class RgbColor : ESRI.ArcGIS.Display.RgbColorClass
    {
    }
}
