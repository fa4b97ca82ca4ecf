/*
 * Pan tool: it shows the SizeAll cursor while a button is held and reports the screen points of
 * press and release through Pan. A drag within the click tolerance raises Click instead.
 */
using System.Drawing;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.GraphControls.Controls.Utilities.Tools
{
    public delegate void PanAction(PanGraphicControlTool sender, Point startPanPoint, Point finishPanPoint);

    /// <summary>
    /// Moves the picture: the drag from press to release is reported as one pan.
    /// </summary>
    public class PanGraphicControlTool : GraphicControlTool
    {
        public PanGraphicControlTool()
            : base(FogChartToolCode.Pan)
        {
        }

        public event PanAction Pan;

        public override bool AcceptMouseEvent(object sender, MouseEventArgs e, MouseEventType eventType)
        {
            // Takes any mouse button, unlike the base, which takes only the left button or the
            // wheel.
            return e.Button != MouseButtons.None;
        }

        public override bool OnMouseDown(Control sender, MouseEventArgs e)
        {
            sender.Cursor = Cursors.SizeAll;
            return base.OnMouseDown(sender, e);
        }

        public override bool OnMouseUp(Control sender, MouseEventArgs e)
        {
            if (!IsPressed)
                return false;
            // The press point is read before the base call clears the pressed state, and the base
            // raises Click for short moves, so Click and Pan never both fire.
            Point start = DownPoint;
            Point finish = sender.PointToScreen(e.Location);
            sender.Cursor = Cursors.Default;
            bool result = base.OnMouseUp(sender, e);
            if (!IsClick(start, finish))
                Pan?.Invoke(this, start, finish);
            return result;
        }
    }
}
