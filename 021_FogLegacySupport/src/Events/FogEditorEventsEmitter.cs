/*
 * Relays edit-session notifications from an ArcGIS IEditor to one IFogEditorEventsConsumer. Each
 * private FOGEditorEvents_ handler passes its arguments unchanged to the matching consumer method.
 * A handler skips the call while no consumer is set, and it logs any exception to Trace rather
 * than passing it back to the editor. Subscribe sets the consumer. Dispose calls Release,
 * suppresses finalization and clears both references, while the finalizer only clears them.
 */
using System;
using System.Diagnostics;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using Fog.LegacySupport.Intefaces;

namespace Fog.LegacySupport.Events
{
    internal sealed partial class FogEditorEventsEmitter : IFogEditorEventsEmitter, IDisposable
    {
        /// <summary>
        /// Editor whose events are relayed; it is cleared on both dispose paths.
        /// </summary>
        private IEditor m_editor;
        /// <summary>
        /// Only one consumer is held: Subscribe overwrites it and disposal sets it to null.
        /// </summary>
        private IFogEditorEventsConsumer m_consumer;

        ~FogEditorEventsEmitter()
        {
            // The finalizer passes false, so Release is not called and only the references are
            // dropped.
            Dispose(false);
        }

        #region Event Emitters

        /// <remarks>Editor Events</remarks>
        private void FOGEditorEvents_OnUndo()
        {
            try
            {
                // The consumer is null before Subscribe and after Dispose; in those states the
                // notification is ignored.
                if (m_consumer != null)
                {
                    m_consumer.OnUndo();
                }
            }
            catch (Exception e)
            {
                // Swallowing the exception keeps a failing consumer from raising an error into the
                // editor's event dispatch.
                Trace.WriteLine(e.ToString());
            }
        }

        /// <remarks>Editor Events</remarks>
        private void FOGEditorEvents_OnStopEditing(bool save)
        {
            try
            {
                if (m_consumer != null)
                {
                    // The save flag from the editor is passed through unchanged.
                    m_consumer.OnStopEditing(save);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <remarks>Editor Events</remarks>
        private void FOGEditorEvents_OnStartEditing()
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.OnStartEditing();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <remarks>Editor Events</remarks>
        private void FOGEditorEvents_BeforeStopEditing(bool save)
        {
            try
            {
                if (m_consumer != null)
                {
                    // The editor's save flag is forwarded unchanged to BeforeStopEditing, just as
                    // it is for OnStopEditing.
                    m_consumer.BeforeStopEditing(save);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <remarks>Editor Events</remarks>
        private void FOGEditorEvents_OnSaveEdits()
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.OnSaveEdits();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <remarks>Editor Events</remarks>
        private void FOGEditorEvents_OnSelectionChanged()
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.OnSelectionChanged();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <remarks>Editor Events</remarks>
        private void FOGEditorEvents_OnRedo()
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.OnRedo();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <remarks>Editor Events</remarks>
        private void FOGEditorEvents_OnDeleteFeature(IObject obj)
        {
            try
            {
                if (m_consumer != null)
                {
                    // The deleted IObject reference is handed to the consumer as received.
                    m_consumer.OnDeleteFeature(obj);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Forwards the created object to OnCreateFeature, with the same null check and logging as
        /// the other handlers.
        /// </summary>
        private void FOGEditorEvents_OnCreateFeature(IObject obj)
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.OnCreateFeature(obj);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <remarks>Editor Events</remarks>
        private void FOGEditorEvents_OnChangeFeature(IObject obj)
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.OnChangeFeature(obj);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <remarks>Editor Events</remarks>
        private void FOGEditorEvents_OnStartOperation()
        {
            try
            {
                if (m_consumer != null)
                {
                    // The operation notifications (start, before stop, stop and abort) each map to
                    // one consumer method.
                    m_consumer.OnStartOperation();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <remarks>Editor Events</remarks>
        private void FOGEditorEvents_BeforeStopOperation()
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.BeforeStopOperation();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <remarks>Editor Events</remarks>
        private void FOGEditorEvents_OnStopOperation()
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.OnStopOperation();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <remarks>Editor Events</remarks>
        private void FOGEditorEvents_OnAbort()
        {
            try
            {
                if (m_consumer != null)
                {
                    // The abort handler forwards to OnAbortOperation, a name that differs from the
                    // handler's own.
                    m_consumer.OnAbortOperation();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        #endregion

        #region IFogEditorEventInterest Members

        public void Subscribe(IFogEditorEventsConsumer consumer)
        {
            if (consumer == null)
            {
                // Null is rejected at once, so the handlers' null checks cover only the states
                // before subscription and after disposal.
                throw new ArgumentNullException("consumer");
            }

            // Replaces any earlier consumer. There is no list, so only the last subscriber
            // receives events.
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
                // Release is called only on this explicit path, never from the finalizer.
                Release();
                // Finalization is suppressed once Release has run, so the finalizer does not run
                // later for this object.
                GC.SuppressFinalize(this);
            }
            // The references are cleared on both paths, so the emitter no longer holds the editor
            // or the consumer.
            m_editor = null;
            m_consumer = null;
        }

        #endregion
    }
}
