/*
 * The vertex-editing tool for the cross-section chart. While the mouse is not captured, hovering
 * finds the nearest vertex and sets the cursor. Pressing records that vertex's original
 * coordinates, and dragging replaces it in the table at each move and redraws. Releasing passes
 * the origin and the final position to MainControl.MoveVertex, and a double-click inserts a vertex
 * on the nearest segment. SelectedVertexIndex carries the chosen vertex across these handlers, and
 * -1 means none.
 */
using FOG.GraphControls.Controls;
using FOG.GraphControls.Controls.CrossSection;
using FOG.GraphControls.Controls.Utilities.Tools;
using FOG.GraphControls.CoordinatePrimitive;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.CrossingSection;
using System;
using FOG.Common;
using Math=System.Math;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections.Tools
{
    internal class He7MovePointInCrossSectionTool : GraphicControlTool, IHe7CrossSectionEditorTool
    {
        public He7CrossingSectionEditor MainControl { get; set; }

        public AdvancedCrossSectionChart MainDrawingControl
        {
            get
            {
                return (AdvancedCrossSectionChart)base.MainDrawingControl;
            }
        }

        /// <summary>
        /// Written by hover detection in OnVertexMoveInChart. A value of -1 means no vertex is
        /// near, which disables both the press and release handling.
        /// </summary>
        public int SelectedVertexIndex { get; set; }

        /// <summary>
        /// The vertex position at mouse-down, later passed to MoveVertex as the move's start.
        /// </summary>
        public IPoint2D OriginCoordinates { get; set; }


        public He7MovePointInCrossSectionTool() : base(FogChartToolCode.Pan)
        {
        }

        public override bool OnMouseDown(System.Windows.Forms.Control sender, System.Windows.Forms.MouseEventArgs e)
        {
            bool result = base.OnMouseDown(sender, e);
            // Works only when an earlier hover found a vertex.
            if (result && SelectedVertexIndex > -1)
            {
                IFogCrossSectionTablePoint vertex =
                    MainControl.CurrentCrossSection.TableValues.GetValue(SelectedVertexIndex);
                OriginCoordinates = new Point2D(vertex.X, vertex.Y);
            }
            return result;
        }

        public override bool OnMouseMove(System.Windows.Forms.Control sender, System.Windows.Forms.MouseEventArgs e)
        {
            ChartMouseEventArgs args = (ChartMouseEventArgs) e;
            // Skips the base handler and always reports the move as handled.
            OnVertexMoveInChart(args.PhysicalPoint);
            return true;
        }

        public void OnVertexMoveInChart(IPoint2D physicalPoint)
        {
            // Capture tells hover (no button held) apart from dragging.
            if (!MainDrawingControl.DrawSurface.Capture)
            {
                // -1 when no vertex lies close enough to the pointer.
                SelectedVertexIndex = MainDrawingControl.GetFirstProximatePoint(physicalPoint);
                if (SelectedVertexIndex > -1)
                    MainDrawingControl.Cursor = System.Windows.Forms.Cursors.NoMove2D;
                else
                    MainDrawingControl.Cursor = System.Windows.Forms.Cursors.Default;
            }
            else
            {
                if (SelectedVertexIndex > -1)
                {
                    // Removing and then inserting at the same index keeps the vertex order and
                    // count unchanged while the table follows the pointer.
                    MainControl.CurrentCrossSection.TableValues.RemoveValue(SelectedVertexIndex);
                    MainControl.CurrentCrossSection.TableValues.InsertValue(SelectedVertexIndex,
                                                                            new FogCrossSectionTablePoint(physicalPoint));
                    // Redraws so the dragged vertex is seen at each mouse move.
                    MainDrawingControl.RefreshContent();
                }
            }
        }

        public override bool OnMouseUp(System.Windows.Forms.Control sender, System.Windows.Forms.MouseEventArgs e)
        {
            ChartMouseEventArgs args = (ChartMouseEventArgs) e;
            bool result = base.OnMouseUp(sender, e);
            if (result && SelectedVertexIndex > -1)
            {
                // The drag has already edited the table, and this call reports the whole move
                // using the mouse-down origin.
                MainControl.MoveVertex(OriginCoordinates, args.PhysicalPoint, SelectedVertexIndex, false);
                // Reset so the next mouse-down does nothing until a hover selects a vertex again.
                SelectedVertexIndex = -1;
                OriginCoordinates = null;
            }
            return result;
        }

        public override bool OnMouseDoubleClick(System.Windows.Forms.Control sender, System.Windows.Forms.MouseEventArgs e)
        {
            ChartMouseEventArgs args = (ChartMouseEventArgs) e;
            bool result = base.OnMouseDoubleClick(sender, e);
            if (result)
            {
                TryInsertNewPoint(args.PhysicalPoint);
            }
            return result;
        }

        public void TryInsertNewPoint(IPoint2D physicalPoint)
        {
            int line;
            // line is the index of the nearest segment, and a null result means no segment is
            // close enough.
            IPoint2D pointOnLineByLocation = MainDrawingControl.GetPointOnLineByLocation(physicalPoint, out line);
            if (pointOnLineByLocation != null)
                MainControl.InsertVertex(line+1, pointOnLineByLocation, false);
        }

        public override bool AcceptMouseEvent(object sender, System.Windows.Forms.MouseEventArgs e, MouseEventType eventType)
        {
            // Only left mouse-down, mouse-up and double click are accepted, so moves are not
            // filtered through this check.
            return (e.Button == System.Windows.Forms.MouseButtons.Left)&&((eventType == MouseEventType.MouseDown)
                                        ||(eventType == MouseEventType.MouseUp)||(eventType == MouseEventType.DoubleClick));
        }
    }
}
