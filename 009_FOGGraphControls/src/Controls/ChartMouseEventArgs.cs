/*
 * Carries a mouse event's buttons, clicks, device coordinates and wheel delta together with the
 * matching point in physical chart coordinates, built either from raw values or from an existing
 * MouseEventArgs.
 */
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.GraphControls.Controls
{
	public class ChartMouseEventArgs : MouseEventArgs
	{
		public IPoint2D PhysicalPoint { get; private set; }

		public ChartMouseEventArgs(MouseButtons mouseButtons, int clicks, int x, int y, int delta, double physicalX, double physicalY)
			: base(mouseButtons, clicks, x, y, delta)
		{
			PhysicalPoint = new Point2D(physicalX, physicalY);
		}

		public ChartMouseEventArgs(MouseEventArgs mouseEventArgs, IPoint2D physicalPoint)
			: base(mouseEventArgs.Button, mouseEventArgs.Clicks, mouseEventArgs.X, mouseEventArgs.Y, mouseEventArgs.Delta)
		{
			PhysicalPoint = new Point2D(physicalPoint);
		}
	}
}
