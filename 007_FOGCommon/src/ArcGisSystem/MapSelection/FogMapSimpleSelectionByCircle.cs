/*
 * Circle-drag selection. A left press starts circle feedback on the focus screen at the pressed
 * map point and tells the tool a selection began. Left-button moves go to the base class. A left
 * release stops the feedback, hands a non-empty circle to the tool and ends the selection with
 * BreakSelect.
 */
using System;
using System.Diagnostics;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Display;
using FOG.Interfaces;
using GeometryUtils = FOG.Common.ArcGisSystem.Geometries.GeometryUtils;

namespace FOG.Common.ArcGisSystem.MapSelection
{
    public sealed class FogMapSimpleSelectionByCircle
        : FogMapSimpleSelection<INewCircleFeedback>
    {
        public FogMapSimpleSelectionByCircle(IMxApplication app, IFogMapSelectionTool tool)
            : base(app, tool) { }

        public FogMapSimpleSelectionByCircle(IMxApplication app, IFogMapSelectionTool tool, bool respectSnapAgents)
            : base(app, tool, respectSnapAgents) { }

        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            try
            {
                // The null check keeps a second press from replacing a sketch that is already in
                // progress.
                if (button == BUTTON_LEFT && DisplayFeedback == null)
                {
                    DisplayFeedback = new NewCircleFeedbackClass { Display = MxApplication.Display.FocusScreen };

                    var point = MxApplication.Display.DisplayTransformation.ToMapPoint(x, y);
                    DisplayFeedback.Start(point);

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
            // Moves without the left button held are not passed to the base handler.
            if (button == BUTTON_LEFT)
                base.OnMouseMove(button, shift, x, y);
        }

        public override void OnMouseUp(int button, int shift, int x, int y)
        {
            if (BUTTON_LEFT == button
                && DisplayFeedback != null)
            {
                var selectionGeometry = DisplayFeedback.Stop();

                // A null or empty result is not sent to the tool, but BreakSelect still runs
                // either way.
                if (!GeometryUtils.IsNullOrEmpty(selectionGeometry))
                {
                    NotifyToolThatStopHappened(selectionGeometry);
                }
                BreakSelect();
            }
        }
    }
}
