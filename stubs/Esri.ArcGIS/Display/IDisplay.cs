// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IDisplay).
namespace ESRI.ArcGIS.Display
{
    public interface IDisplay
    {
    }
}
