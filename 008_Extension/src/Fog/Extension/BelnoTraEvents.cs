using System;
using FOG.Interfaces;
using FOG.Common.ArcGisSystem.Events;

namespace Fog.Extension
{
    /// <summary>
    /// Document and active view events of the ArcMap document the extension works in, created by the
    /// context event factory of the extension.
    /// </summary>
    internal sealed class BelnoTraEvents : IDisposable
    {
        private readonly IBelnoTra m_extension;

        public BelnoTraEvents(IBelnoTra extension)
        {
            m_extension = extension;
        }

        /// <summary>
        /// Gets the events of the ArcMap document.
        /// </summary>
        public IFogDocumentEvents ExternalDocumentEvents { get; private set; }

        /// <summary>
        /// Gets the events of the active view of the ArcMap document.
        /// </summary>
        public IFogActiveViewEvents ActiveViewEvents { get; private set; }

        /// <summary>
        /// Creates the document and active view events for the current document of the application.
        /// </summary>
        public void Initialize()
        {
            var document = m_extension.Application.Document;
            var eventsFactory = FogContextEventFactoryProvider.Default.EventsFactory;

            ExternalDocumentEvents = eventsFactory.CreateDocumentEventsEmitter(document);
            ActiveViewEvents = eventsFactory.CreateActiveViewEventsEmitter(document);

            ExternalDocumentEvents.ActiveViewChanged += OnActiveViewChanged;
        }

        /// <summary>
        /// The active view events follow the new active view of the document.
        /// </summary>
        private void OnActiveViewChanged()
        {
            ActiveViewEvents?.ChangeDocument(m_extension.Application.Document);
        }

        /// <summary>
        /// Raises the save event of the document events.
        /// </summary>
        public void InvokeOnSaveDocument()
        {
            (ExternalDocumentEvents as FogDocumentEvents)?.OnSaveDocument();
        }

        public void Dispose()
        {
            if (ExternalDocumentEvents != null)
            {
                ExternalDocumentEvents.ActiveViewChanged -= OnActiveViewChanged;
                ExternalDocumentEvents.Release();
                ExternalDocumentEvents = null;
            }

            if (ActiveViewEvents != null)
            {
                ActiveViewEvents.Release();
                ActiveViewEvents = null;
            }
        }
    }
}
