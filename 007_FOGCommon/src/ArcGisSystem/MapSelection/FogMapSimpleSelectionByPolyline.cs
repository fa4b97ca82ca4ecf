/*
 * Multi-vertex polyline selection. The first left click starts unconstrained line feedback at
 * ActivePoint on the focus screen and tells the tool a selection began. Each later left click adds
 * ActivePoint as a vertex. A double-click stops the feedback, simplifies the line and sends it to
 * the tool when it is not empty.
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
    public sealed class FogMapSimpleSelectionByPolyline
        : FogMapSimpleSelection<INewLineFeedback>
    {
        public FogMapSimpleSelectionByPolyline(IMxApplication app, IFogMapSelectionTool tool)
            : base(app, tool) { }

        public FogMapSimpleSelectionByPolyline(IMxApplication app, IFogMapSelectionTool tool, bool respectSnapAgents)
            : base(app, tool, respectSnapAgents) { }

        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            try
            {
                if (button == BUTTON_LEFT)
                {
                    if (DisplayFeedback == null)
                    {
                        DisplayFeedback = new NewLineFeedbackClass
                        {
                            Display = MxApplication.Display.FocusScreen,
                            Constraint = esriLineConstraints.esriConstraintNone
                        };
                        // Unlike the polygon selection, there is no fallback to the mouse position
                        // here, so the start vertex is always ActivePoint.
                        DisplayFeedback.Start(ActivePoint);
                        NotifyToolThatStartHappened();
                        return;
                    }
                    DisplayFeedback.AddPoint(ActivePoint);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        public override void OnDblClick()
        {
            if (DisplayFeedback != null)
            {
                try
                {
                    var geometry = DisplayFeedback.Stop();
                    GeometryUtils.Simplify(geometry, true);

                    if (!GeometryUtils.IsNullOrEmpty(geometry))
                    {
                        NotifyToolThatStopHappened(geometry);
                    }
                }
                finally
                {
                    // BreakSelect sits in finally, so it runs even when stopping, simplifying or
                    // notifying throws. The exception itself still propagates to the caller.
                    BreakSelect();
                }
            }
        }
    }
}
