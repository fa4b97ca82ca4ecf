/*
 * Resizes a form so that a control put in place of a placeholder fits, changing the window by the
 * size difference between the two.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FOG.Project.GUI
{
    public class FogResizeWindowToFitControlStrategy
    {
        public Form Window { get; set; }
        public Control Placeholder { get; set; }
        public Control Placetaker { get; set; }

        public void ResizeToFitControl()
        {
            if (Placeholder == null)
            {
                throw new InvalidOperationException("Place holder must be specified");
            }

            if (Placetaker == null)
            {
                // Without a placetaker there is nothing to fit, so the window is left unchanged.
                return;
            }

            int widthDelta = Placetaker.Width - Placeholder.ClientSize.Width;
            int heightDelta = Placetaker.Height - Placeholder.ClientSize.Height;

            // Example: a placetaker of 300x200, a placeholder client area of 250x150 and a window
            // of 400x300 give a new size and minimum size of 450x350.
            Size delta = new Size(Window.Width + widthDelta, Window.Height + heightDelta);

            Window.MinimumSize = delta;
            Window.SetBounds(0, 0, delta.Width, delta.Height, BoundsSpecified.Size);
        }
    }
}
