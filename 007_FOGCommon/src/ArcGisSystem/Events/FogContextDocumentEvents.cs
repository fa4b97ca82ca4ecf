/*
 * Attaches the base class's handlers to five events of the document given at construction, so they
 * fire with that document's own events, and detaches them again on Release or Dispose.
 */
using System;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;
using FOG.Interfaces;

namespace FOG.Common.ArcGisSystem.Events
{
    /// <summary>
    /// Document events of the host's map document, raised straight from its own events.
    /// </summary>
    public sealed class FogContextDocumentEvents : FogDocumentEvents, IFogDocumentEvents, IDisposable
    {
        private IDocumentEvents_Event m_events;

        /// <summary>
        /// The document is fixed for the life of the object; nothing here moves the handlers to
        /// another document.
        /// </summary>
        public FogContextDocumentEvents(IDocument document)
        {
            // A document without these events leaves m_events null; then nothing is attached and
            // Release does nothing.
            m_events = document as IDocumentEvents_Event;
            if (m_events != null)
            {
                m_events.NewDocument += OnNewDocument;
                m_events.OpenDocument += OnOpenDocument;
                m_events.CloseDocument += OnCloseDocument;
                m_events.BeforeCloseDocument += OnBeforeCloseDocument;
                m_events.ActiveViewChanged += OnActiveViewChanged;
            }
        }

        /// <summary>
        /// Detaches from the document's events.
        /// </summary>
        public void Release()
        {
            if (m_events != null)
            {
                m_events.NewDocument -= OnNewDocument;
                m_events.OpenDocument -= OnOpenDocument;
                m_events.CloseDocument -= OnCloseDocument;
                m_events.BeforeCloseDocument -= OnBeforeCloseDocument;
                m_events.ActiveViewChanged -= OnActiveViewChanged;
            }
            // Clearing the field makes a second Release, such as Dispose after Release, do
            // nothing.
            m_events = null;
        }

        public void Dispose()
        {
            Release();
        }
    }
}
