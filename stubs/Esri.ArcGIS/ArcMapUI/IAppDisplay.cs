// Stands in for the ArcObjects library ESRI.ArcGIS.ArcMapUI (IAppDisplay).
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.ArcMapUI
{
    public interface IAppDisplay : IScreenDisplay
    {
        IScreenDisplay FocusScreen { get; }
    }
}
