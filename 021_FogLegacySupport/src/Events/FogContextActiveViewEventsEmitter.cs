/*
 * Emits active-view notifications for the view of an ArcMap document. The constructor and
 * ChangeDocument call Release, then call AddEvents on the ActiveView when the document is an
 * IMxDocument. A consumer set through Subscribe receives the calls forwarded by the base class.
 */
using System;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using Fog.LegacySupport.Intefaces;

namespace Fog.LegacySupport.Events
{
    internal sealed partial class FogContextActiveViewEventsEmitter
        : FogActiveViewEventsEmitter, IFogActiveViewEventsEmitter, IDisposable
    {
        private IActiveView m_activeView;

        public FogContextActiveViewEventsEmitter(IDocument document)
        {
            ChangeDocument(document);
        }

        ~FogContextActiveViewEventsEmitter()
        {
            Dispose(false);
        }

        public void Subscribe(IFogActiveViewEventsConsumer consumer)
        {
            if (consumer == null)
            {
                // A null consumer is rejected, and a later Subscribe replaces the earlier
                // consumer.
                throw new ArgumentNullException("consumer");
            }

            m_consumer = consumer;
        }

        public void ChangeDocument(IDocument document)
        {
            Release();

            var mxdoc = document as IMxDocument;
            // A document that is not an IMxDocument leaves nothing attached after Release.
            if (mxdoc != null)
            {
                AddEvents(mxdoc.ActiveView);
            }
        }

        #region IDispose Members

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            // Only an explicit Dispose calls Release; the finalizer path just clears the fields.
            if (disposing)
            {
                Release();
                GC.SuppressFinalize(this);
            }
            m_activeView = null;
            m_consumer = null;
        }

        #endregion
    }
}
