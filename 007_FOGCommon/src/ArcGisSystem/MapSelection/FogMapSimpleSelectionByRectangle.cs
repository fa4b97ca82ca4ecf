/*
 * Turns a left-button drag into a rectangle selection. A left press starts an envelope feedback on
 * the focus screen at the start point and tells the tool, but only while nothing is being drawn.
 * Moves with the left button held go to the base, which tracks the point, snaps it when asked and
 * moves the feedback. The left release stops the feedback and hands the tool either the envelope
 * or, for a click, the start point. It then resets through BreakSelect.
 */
using System;
using System.Diagnostics;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using GeometryUtils = FOG.Common.ArcGisSystem.Geometries.GeometryUtils;

namespace FOG.Common.ArcGisSystem.MapSelection
{
    /// <summary>
    /// Lets the user drag a rectangle with the left button. A click without dragging hands the
    /// clicked point to the tool instead.
    /// </summary>
    public sealed class FogMapSimpleSelectionByRectangle
        : FogMapSimpleSelection<INewEnvelopeFeedback>
    {
        private IPoint m_startPoint;

        public FogMapSimpleSelectionByRectangle(IMxApplication app, IFogMapSelectionTool tool)
            : base(app, tool) { }

        public FogMapSimpleSelectionByRectangle(IMxApplication app, IFogMapSelectionTool tool, bool respectSnapAgents)
            : base(app, tool, respectSnapAgents) { }

        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            try
            {
                if (button == BUTTON_LEFT && DisplayFeedback == null)
                {
                    m_startPoint = MxApplication.Display.DisplayTransformation.ToMapPoint(x, y);
                    DisplayFeedback = new NewEnvelopeFeedbackClass { Display = MxApplication.Display.FocusScreen };
                    DisplayFeedback.Start(m_startPoint);
                    NotifyToolThatStartHappened();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            // Moves without the left button held are ignored, so ActivePoint is not updated while
            // the mouse only hovers.
            if (button == BUTTON_LEFT)
                base.OnMouseMove(button, shift, x, y);
        }

        public override void OnMouseUp(int button, int shift, int x, int y)
        {
            if (BUTTON_LEFT == button && DisplayFeedback != null)
            {
                IPoint endPoint = MxApplication.Display.DisplayTransformation.ToMapPoint(x, y);
                DisplayFeedback.MoveTo(endPoint);
                IEnvelope envelope = DisplayFeedback.Stop();

                // A rectangle without width or height is a click: the point goes to the tool.
                if (GeometryUtils.IsNullOrEmpty(envelope) || envelope.Width <= 0 || envelope.Height <= 0)
                {
                    // For example, a press and release at the same pixel give a width and height
                    // of 0, so the tool gets the start point. That point is taken straight from
                    // the press and is not snapped.
                    NotifyToolThatStopHappened(m_startPoint);
                }
                else
                {
                    NotifyToolThatStopHappened(envelope);
                }
                m_startPoint = null;
                // DisplayFeedback is still set here, so BreakSelect also invalidates the display
                // and calls the tool's OnBreakSelect right after OnStopSelect.
                BreakSelect();
            }
        }
    }
}
