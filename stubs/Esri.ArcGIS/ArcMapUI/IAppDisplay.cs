// Stands in for the ArcObjects library ESRI.ArcGIS.ArcMapUI (IAppDisplay).
namespace ESRI.ArcGIS.ArcMapUI
{
    public interface IAppDisplay : ESRI.ArcGIS.Display.IScreenDisplay
    {
    }
}
