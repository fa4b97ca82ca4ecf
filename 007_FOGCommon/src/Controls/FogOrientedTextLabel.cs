using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FOG.Common.Controls
{
    /// <summary>
    /// How the text of a <see cref="FogOrientedTextLabel"/> lies.
    /// </summary>
    public enum Orientation
    {
        /// <summary>As usual, from left to right.</summary>
        Horizontal,
        /// <summary>Turned by the label's rotation angle.</summary>
        Rotate
    }

    /// <summary>
    /// Which way a rotated text turns.
    /// </summary>
    public enum Direction
    {
        /// <summary>Turned clockwise: read from top to bottom when upright.</summary>
        Clockwise,
        /// <summary>Turned anticlockwise: read from bottom to top when upright.</summary>
        AntiClockwise,

        Ascending = AntiClockwise,
        Descending = Clockwise
    }

    /// <summary>
    /// A label whose text may be turned, such as an upright caption beside a group of controls.
    /// </summary>
    public class FogOrientedTextLabel : Label
    {
        private Orientation m_textOrientation = Orientation.Horizontal;
        private Direction m_textDirection = Direction.Clockwise;
        private double m_rotationAngle = 90d;

        [DefaultValue(Orientation.Horizontal)]
        public Orientation TextOrientation
        {
            get { return m_textOrientation; }
            set
            {
                m_textOrientation = value;
                Invalidate();
            }
        }

        [DefaultValue(Direction.Clockwise)]
        public Direction TextDirection
        {
            get { return m_textDirection; }
            set
            {
                m_textDirection = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Angle in degrees the text is turned by when rotated.
        /// </summary>
        [DefaultValue(90d)]
        public double RotationAngle
        {
            get { return m_rotationAngle; }
            set
            {
                m_rotationAngle = value;
                Invalidate();
            }
        }

        [DefaultValue(null)]
        public string ToolTip { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_textOrientation == Orientation.Horizontal)
            {
                base.OnPaint(e);
                return;
            }
            float angle = (float)(m_textDirection == Direction.Clockwise ? m_rotationAngle : -m_rotationAngle);
            var graphics = e.Graphics;
            var state = graphics.Save();
            try
            {
                graphics.TranslateTransform(ClientSize.Width / 2f, ClientSize.Height / 2f);
                graphics.RotateTransform(angle);
                SizeF size = graphics.MeasureString(Text, Font);
                using (var brush = new SolidBrush(ForeColor))
                {
                    graphics.DrawString(Text, Font, brush, -size.Width / 2f, -size.Height / 2f);
                }
            }
            finally
            {
                graphics.Restore(state);
            }
        }
    }
}
