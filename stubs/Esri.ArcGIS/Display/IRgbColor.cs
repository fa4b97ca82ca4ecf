// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IRgbColor).
namespace ESRI.ArcGIS.Display
{
    public interface IRgbColor
    {
    }
}
