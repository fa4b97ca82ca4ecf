/*
 * Base class that raises four active-view events (after draw, view refreshed, focus map changed,
 * selection changed) through protected virtual methods that derived classes call. Each method
 * invokes the subscribers only when at least one is attached. It catches any exception a handler
 * throws and writes it to Trace instead of letting it reach the caller. A multicast delegate stops
 * at the first handler that throws, so subscribers after that one are not run for that event.
 */
using System;
using System.Diagnostics;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Common.ArcGisSystem.Events
{
    public abstract class FogActiveViewEvents
    {
        public event IFOGActiveViewEvents_AfterDrawEventHandler AfterDraw;

        public event IFOGActiveViewEvents_ViewRefreshedEventHandler ViewRefreshed;

        public event IFOGActiveViewEvents_FocusMapChangedEventHandler FocusMapChanged;

        public event IFOGActiveViewEvents_SelectionChangedEventHandler SelectionChanged;

        protected virtual void OnViewRefreshed(IActiveView view, esriViewDrawPhase phase, object data, IEnvelope envelope)
        {
            try
            {
                if (ViewRefreshed != null) ViewRefreshed(view, phase, data, envelope);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller never sees the failure.
                Trace.WriteLine(ex.ToString());
            }
        }

        protected virtual void OnAfterDraw(IDisplay display, esriViewDrawPhase phase)
        {
            try
            {
                if (AfterDraw != null) AfterDraw(display, phase);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        protected virtual void OnFocusMapChanged()
        {
            try
            {
                if (FocusMapChanged != null) FocusMapChanged();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        protected virtual void OnActiveViewSelectionChanged()
        {
            try
            {
                if (SelectionChanged != null) SelectionChanged();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }
    }
}
