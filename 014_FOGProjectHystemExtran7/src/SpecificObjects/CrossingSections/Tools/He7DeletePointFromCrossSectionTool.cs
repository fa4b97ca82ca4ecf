/*
 * A rectangle-drag tool that deletes cross-section vertices. Mouse-down stores the start point in
 * chart coordinates, and mouse-up stores the end point and normalises the two corners. If the
 * chart reports selected points inside that rectangle, the user is asked to confirm before the
 * editor removes them. The start point is shared between the handlers, so mouse-up depends on an
 * earlier accepted mouse-down.
 */
using FOG.Common;
using FOG.GraphControls.Controls;
using FOG.GraphControls.Controls.CrossSection;
using FOG.GraphControls.Controls.Utilities.Tools;
using FOG.GraphControls.CoordinatePrimitive;
using FOG.Interfaces;
using Math=System.Math;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections.Tools
{
    internal class He7DeletePointFromCrossSectionTool : RectangleGraphicControlTool, IHe7CrossSectionEditorTool
    {
        public He7CrossingSectionEditor MainControl { get; set; }

        public He7DeletePointFromCrossSectionTool()
            : base(FogChartToolCode.ZoomOut, System.Windows.Forms.FrameStyle.Dashed, DragAreaType.Object)
        {
        }
        /// <summary>
        /// Narrows the base drawing control to the cross-section chart, whose point-selection
        /// queries this tool needs.
        /// </summary>
        public AdvancedCrossSectionChart MainDrawingControl
        {
            get
            {
                return (AdvancedCrossSectionChart)base.MainDrawingControl;
            }
        }
        /// <summary>
        /// Set on accepted mouse-down and cleared after mouse-up.
        /// </summary>
        private IPoint2D m_physicalStartPoint;
        private IPoint2D m_physicalEndPoint;

        public override bool OnMouseDown(System.Windows.Forms.Control sender, System.Windows.Forms.MouseEventArgs e)
        {
            bool result = base.OnMouseDown(sender, e);
            if (result)
            {
                ChartMouseEventArgs args = (ChartMouseEventArgs) e;
                m_physicalStartPoint = args.PhysicalPoint;
            }
            return result;
        }

        public override bool OnMouseUp(System.Windows.Forms.Control sender, System.Windows.Forms.MouseEventArgs e)
        {
            bool result = base.OnMouseUp(sender, e);
            if(result)
            {
                ChartMouseEventArgs args = (ChartMouseEventArgs) e;
                m_physicalEndPoint = args.PhysicalPoint;
                // The upper-left corner takes the higher Y, so chart Y grows upward: start (2,1)
                // and end (5,4) give upper-left (2,4) and bottom-right (5,1).
                Point2D upperLeft = new Point2D(Math.Min(m_physicalStartPoint.X, m_physicalEndPoint.X),
                                                Math.Max(m_physicalStartPoint.Y, m_physicalEndPoint.Y));
                Point2D bottomRight = new Point2D(Math.Max(m_physicalStartPoint.X, m_physicalEndPoint.X),
                                                Math.Min(m_physicalStartPoint.Y, m_physicalEndPoint.Y));
                // The order here matches the parameter list, which takes bottom-right first.
                TryRemoveVertices(bottomRight, upperLeft);
                // Cleared so that a later mouse-up cannot reuse a stale start point.
                m_physicalStartPoint = m_physicalEndPoint = null;
            }
            return result;
        }

        private void TryRemoveVertices(IPoint2D bottomRight, IPoint2D upperLeft)
        {
            // An empty rectangle ends silently, without a prompt.
            if (!MainDrawingControl.HasSelectedPoints(upperLeft, bottomRight)) 
                return;
            // The default button is No, so pressing Enter deletes nothing.
            if (CommonUtils.ShowMessage(MainControl, FOG.Project.HystemExtran7.Properties.Resources.QUESTION_DO_YOU_WANT_DELETE_VERTICES,
                                        Common.Properties.Resources.QUESTION_CAPTION, System.Windows.Forms.MessageBoxButtons.YesNo,
                                        System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) ==
                System.Windows.Forms.DialogResult.Yes)
            {
                // The selection is recomputed with the same corners and handed to the editor for
                // removal.
                MainControl.RemoveVertices(MainDrawingControl.GetSelectedPoints(upperLeft, bottomRight), false);
            }
        }
    }
}
