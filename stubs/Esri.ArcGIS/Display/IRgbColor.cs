// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IRgbColor).
namespace ESRI.ArcGIS.Display
{
    public interface IRgbColor : IColor
    {
        int Red { get; set; }
        int Green { get; set; }
        int Blue { get; set; }
    }
}
