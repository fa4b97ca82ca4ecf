using System.Drawing;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.GraphControls.Controls.Utilities.Tools
{
    public delegate void GraphicControlToolPointAction(GraphicControlTool sender, Point screenPoint);

    /// <summary>
    /// A tool of a chart: gets the mouse events of the draw surface while it is the current tool.
    /// A press and release without moving is a click.
    /// </summary>
    public class GraphicControlTool
    {
        /// <summary>
        /// Moves of at most this many pixels between press and release still count as a click.
        /// </summary>
        protected const int CLICK_TOLERANCE = 2;

        private Point m_downPoint;
        private bool m_isPressed;

        public GraphicControlTool(FogChartToolCode mode)
        {
            Mode = mode;
        }

        public FogChartToolCode Mode { get; private set; }

        /// <summary>
        /// The chart the tool works on.
        /// </summary>
        public FogChart MainDrawingControl { get; set; }

        public event GraphicControlToolPointAction Click;

        public event GraphicControlToolPointAction DoubleClick;

        protected bool IsPressed
        {
            get { return m_isPressed; }
        }

        /// <summary>
        /// Screen point where the button was pressed.
        /// </summary>
        protected Point DownPoint
        {
            get { return m_downPoint; }
        }

        /// <summary>
        /// Whether the tool takes the event; the base takes the left button.
        /// </summary>
        public virtual bool AcceptMouseEvent(object sender, MouseEventArgs e, MouseEventType eventType)
        {
            return e.Button == MouseButtons.Left || eventType == MouseEventType.Wheel;
        }

        public virtual bool OnMouseDown(Control sender, MouseEventArgs e)
        {
            m_isPressed = true;
            m_downPoint = sender.PointToScreen(e.Location);
            sender.Capture = true;
            return true;
        }

        public virtual bool OnMouseMove(Control sender, MouseEventArgs e)
        {
            return m_isPressed;
        }

        public virtual bool OnMouseUp(Control sender, MouseEventArgs e)
        {
            if (!m_isPressed)
                return false;
            m_isPressed = false;
            sender.Capture = false;
            Point upPoint = sender.PointToScreen(e.Location);
            if (IsClick(m_downPoint, upPoint))
                Click?.Invoke(this, upPoint);
            return true;
        }

        /// <summary>
        /// A click of a button the tool takes for a click; true when the tool takes it.
        /// </summary>
        public virtual bool OnMouseClick(Control sender, MouseEventArgs e)
        {
            return true;
        }

        public virtual bool OnMouseDoubleClick(Control sender, MouseEventArgs e)
        {
            DoubleClick?.Invoke(this, sender.PointToScreen(e.Location));
            return true;
        }

        protected static bool IsClick(Point downPoint, Point upPoint)
        {
            return System.Math.Abs(downPoint.X - upPoint.X) <= CLICK_TOLERANCE &&
                   System.Math.Abs(downPoint.Y - upPoint.Y) <= CLICK_TOLERANCE;
        }
    }
}
