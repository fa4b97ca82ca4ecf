/*
 * Draws an image stretched over a rectangle given in physical units, converting its corners
 * through the view port on every draw. Setting Image or ImageRectangle flags the area for redraw,
 * so a change shows on the next paint.
 */
using System;
using System.Drawing;
using FOG.Interfaces;

namespace FOG.GraphControls.WorkArea.Common
{
    /// <summary>
    /// Draws an image under the chart, stretched over a rectangle given in physical units.
    /// </summary>
    internal class BackgroundImageArea : SingleViewPortGraphArea
    {
        private Image m_image;
        private IDomain2D m_imageRectangle;

        public Image Image
        {
            get { return m_image; }
            set
            {
                m_image = value;
                IsNeedRedraw = true;
            }
        }

        /// <summary>
        /// Where the image lies, in physical units.
        /// </summary>
        public IDomain2D ImageRectangle
        {
            get { return m_imageRectangle; }
            set
            {
                m_imageRectangle = value;
                IsNeedRedraw = true;
            }
        }

        protected override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            // Nothing is drawn without an image, a non-empty extent, or a view port to map that
            // extent.
            if (m_image == null || m_imageRectangle == null || m_imageRectangle.IsEmpty || ViewPort == null)
                return;
            int left = ViewPort.ConvertToDeviceX(m_imageRectangle.MinX);
            int right = ViewPort.ConvertToDeviceX(m_imageRectangle.MaxX);
            // MaxY is converted for the top edge; the Min/Max below orders the edges whichever way
            // each axis maps to the device.
            int top = ViewPort.ConvertToDeviceY(m_imageRectangle.MaxY);
            int bottom = ViewPort.ConvertToDeviceY(m_imageRectangle.MinY);
            Rectangle deviceRectangle = Rectangle.FromLTRB(Math.Min(left, right), Math.Min(top, bottom),
                Math.Max(left, right), Math.Max(top, bottom));
            // A rectangle that collapses to zero width or height on the device is skipped rather
            // than drawn.
            if (deviceRectangle.Width > 0 && deviceRectangle.Height > 0)
                simpleDrawer.DrawImage(m_image, deviceRectangle);
        }
    }
}
