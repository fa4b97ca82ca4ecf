/*
 * Rubber-band tool: while a button is held it draws a reversible frame in screen coordinates from
 * the press point to the mouse, erasing the previous frame first. On release it erases the frame
 * and raises RectangleSelected, unless the move stayed within the click tolerance.
 * DragAreaType.OnlyX or OnlyY stretches the rectangle to the full height or width of the control's
 * client area.
 */
using System.Drawing;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.GraphControls.Controls.Utilities.Tools
{
    public delegate void RectangleSelectedAction(RectangleGraphicControlTool sender, Rectangle screenRectangle);

    /// <summary>
    /// Drags a rectangle on the draw surface and reports it in screen coordinates. With OnlyX the
    /// rectangle takes the whole height of the surface, with OnlyY its whole width.
    /// </summary>
    public class RectangleGraphicControlTool : GraphicControlTool
    {
        private readonly FrameStyle m_frameStyle;
        private readonly DragAreaType m_dragAreaType;
        /// <summary>
        /// The frame currently drawn on screen; Empty means there is nothing to erase.
        /// </summary>
        private Rectangle m_lastFrame = Rectangle.Empty;

        public RectangleGraphicControlTool(FogChartToolCode mode, FrameStyle frameStyle, DragAreaType dragAreaType)
            : base(mode)
        {
            m_frameStyle = frameStyle;
            m_dragAreaType = dragAreaType;
        }

        public event RectangleSelectedAction RectangleSelected;

        public override bool OnMouseMove(Control sender, MouseEventArgs e)
        {
            if (!IsPressed)
                return false;
            // DrawReversibleFrame inverts pixels, so the old frame is drawn again to restore the
            // screen before the new frame is drawn.
            EraseFrame();
            m_lastFrame = GetScreenRectangle(sender, DownPoint, sender.PointToScreen(e.Location));
            ControlPaint.DrawReversibleFrame(m_lastFrame, Color.Black, m_frameStyle);
            return true;
        }

        public override bool OnMouseUp(Control sender, MouseEventArgs e)
        {
            if (!IsPressed)
                return false;
            EraseFrame();
            Point start = DownPoint;
            Point finish = sender.PointToScreen(e.Location);
            // The press point is read before the base call clears it. The base raises Click for
            // tiny moves, so Click and RectangleSelected never both fire.
            bool result = base.OnMouseUp(sender, e);
            if (!IsClick(start, finish))
                RectangleSelected?.Invoke(this, GetScreenRectangle(sender, start, finish));
            return result;
        }

        private void EraseFrame()
        {
            // Drawing an Empty frame would invert nothing useful, and erasing twice would redraw
            // the frame, so the frame is cleared after use.
            if (m_lastFrame.IsEmpty)
                return;
            ControlPaint.DrawReversibleFrame(m_lastFrame, Color.Black, m_frameStyle);
            m_lastFrame = Rectangle.Empty;
        }

        private Rectangle GetScreenRectangle(Control sender, Point start, Point finish)
        {
            // Normalised so that a drag in any direction gives a positive size. For example, press
            // (100,50) and release (40,80) give left 40, top 50, right 100, bottom 80.
            Rectangle rectangle = Rectangle.FromLTRB(System.Math.Min(start.X, finish.X), System.Math.Min(start.Y, finish.Y),
                System.Math.Max(start.X, finish.X), System.Math.Max(start.Y, finish.Y));
            // The client area is converted to screen coordinates so that the stretched edges match
            // the points, which are also in screen coordinates.
            Rectangle surface = sender.RectangleToScreen(sender.ClientRectangle);
            if (m_dragAreaType == DragAreaType.OnlyX)
                rectangle = Rectangle.FromLTRB(rectangle.Left, surface.Top, rectangle.Right, surface.Bottom);
            else if (m_dragAreaType == DragAreaType.OnlyY)
                rectangle = Rectangle.FromLTRB(surface.Left, rectangle.Top, surface.Right, rectangle.Bottom);
            return rectangle;
        }
    }
}
