/*
 * Vertex-by-vertex polygon selection. The first left click creates polygon feedback on the focus
 * screen, starts it at ActivePoint and tells the tool a selection began. Each later left click
 * adds ActivePoint as a vertex. A double-click or the space key finishes: the feedback is stopped
 * and the polygon simplified. The polygon is sent to the tool if not empty, and BreakSelect is
 * called.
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
    public sealed class FogMapSimpleSelectionByPolygon
        : FogMapSimpleSelection<INewPolygonFeedback>
    {
        public FogMapSimpleSelectionByPolygon(IMxApplication app, IFogMapSelectionTool tool)
            : base(app, tool) { }

        public FogMapSimpleSelectionByPolygon(IMxApplication app, IFogMapSelectionTool tool, bool respectSnapAgents)
            : base(app, tool, respectSnapAgents) { }

        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            try
            {
                if (button == BUTTON_LEFT)
                {
                    if (DisplayFeedback == null)
                    {
                        DisplayFeedback = new NewPolygonFeedbackClass { Display = MxApplication.Display.FocusScreen };
                        // The start vertex is taken from the clicked screen position only when
                        // ActivePoint is null. It is converted with Editor's display
                        // transformation rather than the application's.
                        if (ActivePoint == null)
                        {
                            ActivePoint = Editor.Display.DisplayTransformation.ToMapPoint(x, y);
                        }

                        DisplayFeedback.Start(ActivePoint);
                        NotifyToolThatStartHappened();
                        return;
                    }
                    // Later clicks add ActivePoint, not the x and y of this click.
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
                CompleteSelectionAndSendToClient();
            }
        }

        private void CompleteSelectionAndSendToClient()
        {
            var selectionGeometry = DisplayFeedback.Stop();
            // A null result skips simplify and notify but still reaches BreakSelect.
            if (selectionGeometry != null)
            {
                GeometryUtils.Simplify(selectionGeometry, true);
                if (!GeometryUtils.IsNullOrEmpty(selectionGeometry))
                {
                    NotifyToolThatStopHappened(selectionGeometry);
                }
            }

            BreakSelect();
         }

        public override void OnKeyDown(int keyCode, int shift)
        {
            try
            {
                // The base handler runs first, and space only completes the selection when a
                // sketch is still active after it.
                base.OnKeyDown(keyCode, shift);

                if (DisplayFeedback == null) return;

                if (keyCode == KEY_SPACE)
                {
                    CompleteSelectionAndSendToClient();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }

        }
    }
}
