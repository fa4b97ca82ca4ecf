/*
 * Forwards active-view notifications (view refresh, after-draw, focus-map change and selection
 * change) to a single consumer held in m_consumer, which derived emitters set. Each virtual On
 * method does nothing while no consumer is set. Any exception the consumer throws is written to
 * Trace instead of reaching the caller.
 */
using System;
using System.Diagnostics;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using Fog.LegacySupport.Intefaces;

namespace Fog.LegacySupport.Events
{
    internal abstract class FogActiveViewEventsEmitter
    {
        /// <summary>
        /// Single consumer slot shared with derived classes; while it is null, notifications are
        /// dropped.
        /// </summary>
        protected IFogActiveViewEventsConsumer m_consumer = null;

        protected virtual void OnViewRefreshed(IActiveView view, esriViewDrawPhase phase, object data, IEnvelope envelope)
        {
            try
            {
                // Checked on every call because derived classes set this field to null when they
                // are disposed.
                if (m_consumer != null)
                {
                    m_consumer.ViewRefreshed(view, phase, data, envelope);
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so the source of the event never sees a
                // consumer failure.
                Trace.WriteLine(e.ToString());
            }
        }

        protected virtual void OnAfterDraw(IDisplay display, esriViewDrawPhase phase)
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.AfterDraw(display, phase);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        protected virtual void OnFocusMapChanged()
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.FocusMapChanged();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        protected virtual void OnActiveViewSelectionChanged()
        {
            try
            {
                if (m_consumer != null)
                {
                    m_consumer.SelectionChanged();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }
    }
}
