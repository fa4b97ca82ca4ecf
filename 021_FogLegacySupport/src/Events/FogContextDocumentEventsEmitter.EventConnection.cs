/*
 * Subscribes an emitter to five map document events and detaches them again. The constructor
 * attaches each handler through the document seen as IDocumentEvents_Event, and Release removes
 * the same five. The document is kept in m_document so that Release casts the same object and
 * detaches from the same event source.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;

namespace Fog.LegacySupport.Events
{
    /// <summary>
    /// Connection of the emitter to the events of the map document.
    /// </summary>
    internal sealed partial class FogContextDocumentEventsEmitter
    {
        public FogContextDocumentEventsEmitter(IDocument document)
        {
            // A document that isn't an IMxDocument leaves m_document null, so the cast below also
            // gives null and no handler is attached.
            m_document = document as IMxDocument;

            var events = m_document as IDocumentEvents_Event;
            if (events != null)
            {
                events.NewDocument += OnNewDocument;
                events.OpenDocument += OnOpenDocument;
                events.CloseDocument += OnCloseDocument;
                events.BeforeCloseDocument += OnBeforeCloseDocument;
                events.ActiveViewChanged += OnActiveViewChanged;
            }
        }

        /// <summary>
        /// Detaches the handlers from the document.
        /// </summary>
        private void Release()
        {
            var events = m_document as IDocumentEvents_Event;
            if (events != null)
            {
                events.NewDocument -= OnNewDocument;
                events.OpenDocument -= OnOpenDocument;
                events.CloseDocument -= OnCloseDocument;
                events.BeforeCloseDocument -= OnBeforeCloseDocument;
                events.ActiveViewChanged -= OnActiveViewChanged;
            }
        }
    }
}
