/*
 * Straight-line selection from the press point to the release point. A left press converts the
 * screen position to a map point, starts line feedback with no constraint and tells the tool a
 * selection began. A left release adds the release point, stops the feedback and simplifies the
 * result. It sends the line to the tool only if it is a real segment, then ends the selection.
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
    public sealed class FogMapSimpleSelectionByLine
        : FogMapSimpleSelection<INewLineFeedback>
    {
        public FogMapSimpleSelectionByLine(IMxApplication app, IFogMapSelectionTool tool)
            : base(app, tool) { }

        public FogMapSimpleSelectionByLine(IMxApplication app, IFogMapSelectionTool tool, bool respectSnapAgents)
            : base(app, tool, respectSnapAgents) { }

        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            try
            {
                if (button == BUTTON_LEFT)
                {
                    // The point is converted on every left press but only used when no feedback
                    // exists yet.
                    var point = MxApplication.Display.DisplayTransformation.ToMapPoint(x, y);

                    if (DisplayFeedback == null)
                    {
                        DisplayFeedback = new NewLineFeedbackClass
                        {
                            Display = MxApplication.Display.FocusScreen,
                            Constraint = esriLineConstraints.esriConstraintNone
                        };
                        DisplayFeedback.Start(point);
                        NotifyToolThatStartHappened();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            if (button == BUTTON_LEFT)
                base.OnMouseMove(button, shift, x, y);
        }

        public override void OnMouseUp(int button, int shift, int x, int y)
        {
            if (button == BUTTON_LEFT && DisplayFeedback != null)
            {
                var point = MxApplication.Display.DisplayTransformation.ToMapPoint(x, y);

                DisplayFeedback.AddPoint(point);
                var selectionGeometry = DisplayFeedback.Stop();

                GeometryUtils.Simplify(selectionGeometry, true);

                // IRelationalOperator.Equals compares the end points spatially rather than by
                // reference. A click without movement, whose start and end coincide, is therefore
                // rejected as a zero-length line.
                if (!GeometryUtils.IsNullOrEmpty(selectionGeometry)
                    && !((IRelationalOperator)selectionGeometry.FromPoint).Equals(selectionGeometry.ToPoint))
                {
                    NotifyToolThatStopHappened(selectionGeometry);
                }
                BreakSelect();
            }
        }
    }
}
