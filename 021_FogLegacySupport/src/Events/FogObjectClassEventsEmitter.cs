/*
 * Relays create, change and delete notifications of one geodatabase IObjectClass to a single
 * IFogObjectClassEventsConsumer. Each private handler forwards the affected IObject to OnCreate,
 * OnChange or OnDelete. A handler skips the call when no consumer is set and logs consumer
 * exceptions to Trace. Dispose runs Release and clears the object class and the consumer, while
 * the finalizer only clears them.
 */
using System;
using System.Diagnostics;
using ESRI.ArcGIS.Geodatabase;
using Fog.LegacySupport.Intefaces;

namespace Fog.LegacySupport.Events
{
    internal sealed partial class FogObjectClassEventsEmitter : IFogObjectClassEventsEmitter, IDisposable
    {
        /// <summary>
        /// Object class whose events are relayed; it is set to null on both dispose paths.
        /// </summary>
        private IObjectClass m_objectClass;
        /// <summary>
        /// Single consumer, replaced by each Subscribe and cleared on dispose.
        /// </summary>
        private IFogObjectClassEventsConsumer m_consumer;

        ~FogObjectClassEventsEmitter()
        {
            Dispose(false);
        }

        #region Event Emitters

        /// <remarks>ObjectClass Event</remarks>
        private void OnEsriEventDelete(IObject obj)
        {
            try
            {
                if (m_consumer != null)
                {
                    // The consumer receives the IObject being deleted, passed as received.
                    m_consumer.OnDelete(obj);
                }
            }
            catch (Exception e)
            {
                // Logged and swallowed, so a consumer failure does not propagate back to whatever
                // raised the object-class event.
                Trace.WriteLine(e.ToString());
            }
        }

        /// <remarks>ObjectClass Event</remarks>
        private void OnEsriEventCreate(IObject obj)
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.OnCreate(obj);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <remarks>ObjectClass Event</remarks>
        private void OnEsriEventChange(IObject obj)
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.OnChange(obj);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        #endregion

        #region IFogObjectClassEvents Members

        public void Subscribe(IFogObjectClassEventsConsumer consumer)
        {
            if (consumer == null)
            {
                // Rejecting null here means a null consumer only occurs before subscription or
                // after disposal.
                throw new ArgumentNullException("consumer");
            }

            // A second Subscribe replaces the first consumer.
            m_consumer = consumer;
        }

        #endregion

        #region IDispose Members

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Release runs only when Dispose is called explicitly.
                Release();
                GC.SuppressFinalize(this);
            }
            m_objectClass = null;
            m_consumer = null;
        }

        #endregion
    }
}
