using ESRI.ArcGIS.Carto;

namespace Fog.LegacySupport.Events
{
    /// <summary>
    /// Connection of the emitter to the events of the active view.
    /// </summary>
    internal sealed partial class FogContextActiveViewEventsEmitter
    {
        /// <summary>
        /// Connects the handlers to the events of the given active view; a null view connects nothing.
        /// </summary>
        private void AddEvents(IActiveView activeView)
        {
            m_activeView = activeView;

            var events = m_activeView as IActiveViewEvents_Event;
            if (events == null)
            {
                return;
            }

            events.ViewRefreshed += OnViewRefreshed;
            events.AfterDraw += OnAfterDraw;
            events.FocusMapChanged += OnFocusMapChanged;
            events.SelectionChanged += OnActiveViewSelectionChanged;
        }

        /// <summary>
        /// Detaches the handlers from the active view they are connected to.
        /// </summary>
        private void Release()
        {
            var events = m_activeView as IActiveViewEvents_Event;
            if (events != null)
            {
                events.ViewRefreshed -= OnViewRefreshed;
                events.AfterDraw -= OnAfterDraw;
                events.FocusMapChanged -= OnFocusMapChanged;
                events.SelectionChanged -= OnActiveViewSelectionChanged;
            }

            m_activeView = null;
        }
    }
}
