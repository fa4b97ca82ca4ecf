/*
 * Base class for document-event emitters. Each On method forwards one document notification (open,
 * new, close, before-close, active-view change or save) to the single consumer in m_consumer. When
 * no consumer is set, the call does nothing. Any exception from the consumer is written to Trace
 * and swallowed, so a notification never fails for the caller.
 */
using System;
using System.Diagnostics;
using Fog.LegacySupport.Intefaces;

namespace Fog.LegacySupport.Events
{
    internal abstract class FogDocumentEventsEmitter
    {
        protected IFogDocumentEventsConsumer m_consumer = null;

        protected void OnOpenDocument()
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.OpenDocument();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        protected void OnNewDocument()
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.NewDocument();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        protected void OnCloseDocument()
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.CloseDocument();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Returns the consumer's answer. With no consumer, or when the consumer throws, the result
        /// is false.
        /// </summary>
        protected bool OnBeforeCloseDocument()
        {
            try
            {
                if (m_consumer != null)
                {
                    return m_consumer.BeforeCloseDocument();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }

            // Reached both when m_consumer is null and after a logged exception.
            return false;
        }

        protected void OnActiveViewChanged()
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.ActiveViewChanged();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Unlike the other forwarders, this one is public and virtual, so code outside the class
        /// can call it and subclasses can override it.
        /// </summary>
        public virtual void OnSaveDocument()
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.SaveDocument();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }
    }
}
