/*
 * Document-events emitter that holds an ArcMap IMxDocument in m_document and one consumer set by
 * Subscribe, which rejects null and replaces any earlier consumer.
 */
using System;
using ESRI.ArcGIS.ArcMapUI;
using Fog.LegacySupport.Intefaces;

namespace Fog.LegacySupport.Events
{
    internal sealed partial class FogContextDocumentEventsEmitter
        : FogDocumentEventsEmitter, IFogDocumentEventsEmitter, IDisposable
    {
        private IMxDocument m_document;

        ~FogContextDocumentEventsEmitter()
        {
            Dispose(false);
        }

        public void Subscribe(IFogDocumentEventsConsumer consumer)
        {
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            m_consumer = consumer;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// An explicit Dispose calls Release and suppresses finalization, while the finalizer only
        /// clears the document and consumer references.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                Release();
                GC.SuppressFinalize(this);
            }
            m_document = null;
            m_consumer = null;
        }

        #endregion
    }
}
