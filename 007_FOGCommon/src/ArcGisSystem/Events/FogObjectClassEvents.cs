/*
 * Forwards the create, change and delete events of one geodatabase object class to this object's
 * own events of the same names. The constructor subscribes three private handlers to the class's
 * event interface when the class supports it. Release, also reached through Dispose, removes them,
 * and after that nothing more is forwarded. Each handler raises its event only when it has
 * subscribers and writes any exception from them to the trace.
 */
using System;
using System.Diagnostics;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Common.ArcGisSystem.Events
{
    /// <summary>
    /// Create, change and delete events of one object class (a layer's data), raised straight
    /// from the class's own events. Handler errors are traced and never reach the host.
    /// </summary>
    public sealed class FogObjectClassEvents : IFogObjectClassEvents, IDisposable
    {
        private IObjectClassEvents_Event m_events;

        public event IFOGObjectClassEvents_OnChangeEventHandler OnChange;

        public event IFOGObjectClassEvents_OnCreateEventHandler OnCreate;

        public event IFOGObjectClassEvents_OnDeleteEventHandler OnDelete;

        public FogObjectClassEvents(IObjectClass objectClass)
        {
            // A class that does not expose the event interface leaves m_events null, so nothing is
            // subscribed and the events of this object never fire.
            m_events = objectClass as IObjectClassEvents_Event;
            if (m_events != null)
            {
                m_events.OnCreate += OnEsriCreate;
                m_events.OnChange += OnEsriChange;
                m_events.OnDelete += OnEsriDelete;
            }
        }

        /// <summary>
        /// Detaches from the class's events.
        /// </summary>
        public void Release()
        {
            if (m_events != null)
            {
                m_events.OnCreate -= OnEsriCreate;
                m_events.OnChange -= OnEsriChange;
                m_events.OnDelete -= OnEsriDelete;
            }
            // Cleared so that a second call to Release or Dispose does nothing.
            m_events = null;
        }

        public void Dispose()
        {
            Release();
        }

        private void OnEsriCreate(IObject obj)
        {
            try
            {
                if (OnCreate != null) OnCreate(obj);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private void OnEsriChange(IObject obj)
        {
            try
            {
                if (OnChange != null) OnChange(obj);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private void OnEsriDelete(IObject obj)
        {
            try
            {
                if (OnDelete != null) OnDelete(obj);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }
    }
}
