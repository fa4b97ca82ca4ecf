// Stands in for the host's application display (ArcMap's AppDisplay: IAppDisplay): its focus screen is
// the screen display of the view in focus, whose transformation it shares; what is drawn on it directly
// (feedback) the map panel paints over the view.
using System;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace ArcMap
{
    public class HostAppDisplay : DisplayClass, IAppDisplay
    {
        private readonly Func<IActiveView> m_focusView;

        /// <param name="focusView">The view in focus (the document's active view).</param>
        public HostAppDisplay(Func<IActiveView> focusView)
        {
            m_focusView = focusView;
        }

        public IScreenDisplay FocusScreen => m_focusView()?.ScreenDisplay ?? this;

        /// <summary>The transformation of the view in focus.</summary>
        public new IDisplayTransformation DisplayTransformation
        {
            get
            {
                IScreenDisplay focus = FocusScreen;
                return focus == this ? base.DisplayTransformation : focus.DisplayTransformation;
            }
            set
            {
                IScreenDisplay focus = FocusScreen;
                if (focus == this) base.DisplayTransformation = value;
                else focus.DisplayTransformation = value;
            }
        }
    }
}
