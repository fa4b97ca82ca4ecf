using System;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using FOG.Interfaces;

namespace FOG.Common.ArcGisSystem.Events
{
    /// <summary>
    /// Events of the active view of the host's map document, raised straight from the view's own
    /// events. ChangeDocument moves them to the active view of another (or the same) document.
    /// </summary>
    public sealed class FogContextActiveViewEvents : FogActiveViewEvents, IFogActiveViewEvents, IDisposable
    {
        private IActiveViewEvents_Event m_events;

        /// <summary>
        /// A document that is no map document leaves the events attached to nothing.
        /// </summary>
        public FogContextActiveViewEvents(IDocument document)
        {
            ChangeDocument(document);
        }

        public void ChangeDocument(IDocument document)
        {
            Release();
            var mxDocument = document as IMxDocument;
            m_events = mxDocument == null ? null : mxDocument.ActiveView as IActiveViewEvents_Event;
            if (m_events != null)
            {
                m_events.ViewRefreshed += OnViewRefreshed;
                m_events.AfterDraw += OnAfterDraw;
                m_events.FocusMapChanged += OnFocusMapChanged;
                m_events.SelectionChanged += OnActiveViewSelectionChanged;
            }
        }

        /// <summary>
        /// Detaches from the view's events.
        /// </summary>
        public void Release()
        {
            if (m_events != null)
            {
                m_events.ViewRefreshed -= OnViewRefreshed;
                m_events.AfterDraw -= OnAfterDraw;
                m_events.FocusMapChanged -= OnFocusMapChanged;
                m_events.SelectionChanged -= OnActiveViewSelectionChanged;
            }
            m_events = null;
        }

        public void Dispose()
        {
            Release();
        }
    }
}
