// Stands in for the host's application display (ArcMap's AppDisplay: IAppDisplay): it shares the
// transformation of the view in focus, and its focus screen is that view's screen display, which the map
// panel paints and the tools draw their feedback on.
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace ArcMap
{
    public class HostAppDisplay : DisplayClass, IAppDisplay
    {
        private IActiveView m_view;

        public IScreenDisplay FocusScreen => m_view?.ScreenDisplay ?? this;

        /// <summary>Takes the view in focus: its screen display and transformation.</summary>
        public void Follow(IActiveView view)
        {
            m_view = view;
            if (view?.ScreenDisplay != null) DisplayTransformation = view.ScreenDisplay.DisplayTransformation;
        }
    }
}
