/*
 * Extends the standard button with an arrow strip SPLIT_WIDTH pixels wide at its right edge,
 * active only while ShowSplit is set. Mouse presses and releases inside the strip are kept from
 * the base button, and a left press there opens SplitMenuStrip. OnPaint draws the separator and
 * the arrow over the normal button face.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FOG.Common
{
    /// <summary>
    /// A button with a menu: a click on its right part (the arrow) opens the menu, a click on the
    /// rest is an ordinary click.
    /// </summary>
    public class FOGSplitButton : Button
    {
        /// <summary>
        /// With a button 100 pixels wide, points with X from 82 on are on the arrow strip.
        /// </summary>
        private const int SPLIT_WIDTH = 18;

        private bool m_showSplit;

        /// <summary>
        /// Shows the arrow part that opens <see cref="SplitMenuStrip"/>.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowSplit
        {
            get { return m_showSplit; }
            set
            {
                m_showSplit = value;
                // Repaints so the arrow appears or disappears at once.
                Invalidate();
            }
        }

        [DefaultValue(null)]
        public ContextMenuStrip SplitMenuStrip { get; set; }

        private bool IsOnSplit(Point location)
        {
            return m_showSplit && location.X >= Width - SPLIT_WIDTH;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left && IsOnSplit(mevent.Location) && SplitMenuStrip != null)
            {
                // Shown at the button's bottom-left corner, so the menu drops down below it;
                // returning skips the base press handling.
                SplitMenuStrip.Show(this, new Point(0, Height));
                return;
            }
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Releases on the strip skip the base handling whether or not a menu was opened.
            if (IsOnSplit(mevent.Location))
            {
                return;
            }
            base.OnMouseUp(mevent);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (!m_showSplit)
            {
                return;
            }
            // For a 100 by 24 button: separator at x 82 from y 4 to 19, and arrow corners at
            // (87,10), (95,10) and (91,14), a downward triangle.
            int left = Width - SPLIT_WIDTH;
            int middle = Height / 2;
            var graphics = pevent.Graphics;
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                graphics.DrawLine(pen, left, 4, left, Height - 5);
            }
            var arrow = new[]
            {
                new Point(left + 5, middle - 2), new Point(left + SPLIT_WIDTH - 5, middle - 2), new Point(left + SPLIT_WIDTH / 2, middle + 2)
            };
            using (var brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                graphics.FillPolygon(brush, arrow);
            }
        }
    }
}
