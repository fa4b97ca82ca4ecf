/*
 * Tracks a left-button drag on one control and draws the dragged rectangle as a dashed reversible
 * frame on the screen. MouseDown starts a drag only while AllowDrawSelectionRectangle is true.
 * Each MouseMove erases the previous frame and draws the new one, and MouseUp ends the drag and
 * erases the last frame. Because a reversible frame is removed by drawing it again, m_lastFrame
 * must always hold exactly the frame now on screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FOG.GraphControls
{
    /// <summary>
    /// Draws the rectangle dragged with the left button on a draw surface, while allowed.
    /// </summary>
    internal sealed class SurfaceSelectionDrawer
    {
        private readonly Control m_surface;
        private Point m_start;
        private bool m_isDragging;
        /// <summary>
        /// Rectangle.Empty marks that no frame is on screen, so Erase then does nothing.
        /// </summary>
        private Rectangle m_lastFrame = Rectangle.Empty;

        public SurfaceSelectionDrawer(Control surface)
        {
            m_surface = surface;
            m_surface.MouseDown += Surface_MouseDown;
            m_surface.MouseMove += Surface_MouseMove;
            m_surface.MouseUp += Surface_MouseUp;
        }

        public bool AllowDrawSelectionRectangle { get; set; }

        private void Surface_MouseDown(object sender, MouseEventArgs e)
        {
            if (!AllowDrawSelectionRectangle || e.Button != MouseButtons.Left)
                return;
            m_isDragging = true;
            // Kept in screen coordinates because DrawReversibleFrame draws on the screen, not on
            // the control.
            m_start = m_surface.PointToScreen(e.Location);
        }

        private void Surface_MouseMove(object sender, MouseEventArgs e)
        {
            if (!m_isDragging)
                return;
            Erase();
            Point current = m_surface.PointToScreen(e.Location);
            // Normalised so the frame is valid whichever way the drag goes: start (200,150) and
            // current (120,180) give left 120, top 150, right 200, bottom 180.
            m_lastFrame = Rectangle.FromLTRB(Math.Min(m_start.X, current.X), Math.Min(m_start.Y, current.Y),
                Math.Max(m_start.X, current.X), Math.Max(m_start.Y, current.Y));
            ControlPaint.DrawReversibleFrame(m_lastFrame, Color.Black, FrameStyle.Dashed);
        }

        private void Surface_MouseUp(object sender, MouseEventArgs e)
        {
            if (!m_isDragging)
                return;
            m_isDragging = false;
            // Removes the last frame, so nothing of the selection stays drawn after the button is
            // released.
            Erase();
        }

        private void Erase()
        {
            if (m_lastFrame.IsEmpty)
                return;
            // Drawing the same frame again with the same colour and style restores what was under
            // it.
            ControlPaint.DrawReversibleFrame(m_lastFrame, Color.Black, FrameStyle.Dashed);
            m_lastFrame = Rectangle.Empty;
        }
    }
}
