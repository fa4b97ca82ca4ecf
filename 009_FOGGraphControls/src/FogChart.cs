using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.GraphControls
{
    /// <summary>
    /// Base of the chart controls: a draw surface showing the picture of the work area. The picture is
    /// drawn into a buffer bitmap and copied to the surface when it is painted.
    /// </summary>
    public abstract class FogChart : UserControl
    {
        private readonly Panel m_drawSurface;
        private readonly FogBitmap m_bitmap = new FogBitmap();
        private GraphArea m_workArea;

        protected FogChart()
        {
            m_drawSurface = new DrawSurfacePanel { Dock = DockStyle.Fill, BackColor = Color.White };
            m_drawSurface.Paint += DrawSurface_Paint;
            m_drawSurface.Resize += DrawSurface_Resize;
            Controls.Add(m_drawSurface);
        }

        /// <summary>
        /// The control the chart is drawn on; tools listen to its mouse events.
        /// </summary>
        [Browsable(false)]
        public Control DrawSurface
        {
            get { return m_drawSurface; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GraphArea WorkArea
        {
            get { return m_workArea; }
            set
            {
                m_workArea = value;
                ResizeAndRedrawContent();
            }
        }

        /// <summary>
        /// The part of the surface the data is drawn in.
        /// </summary>
        protected virtual Rectangle DrawAreaBound
        {
            get { return GetWorkArea(); }
        }

        /// <summary>
        /// The whole client area of the draw surface.
        /// </summary>
        protected Rectangle GetWorkArea()
        {
            Rectangle client = m_drawSurface.ClientRectangle;
            return new Rectangle(client.X, client.Y, Math.Max(1, client.Width), Math.Max(1, client.Height));
        }

        public Rectangle ScreenToLocalRect(Rectangle screenRectangle)
        {
            return m_drawSurface.RectangleToClient(screenRectangle);
        }

        /// <summary>
        /// Lays the work area out on the surface again and redraws it.
        /// </summary>
        public void ResizeAndRedrawContent()
        {
            if (m_workArea != null)
            {
                using (Graphics graphics = m_drawSurface.CreateGraphics())
                using (ISimpleDrawer drawer = new SimpleGraphicsDrawer(graphics))
                {
                    m_workArea.IsNeedResize = true;
                    m_workArea.Resize(GetWorkArea(), drawer);
                }
            }
            DrawContent();
        }

        /// <summary>
        /// Draws the work area into the buffer and shows it.
        /// </summary>
        public void DrawContent()
        {
            Rectangle area = GetWorkArea();
            m_bitmap.CreateBitmap(area.Size, m_drawSurface.BackColor);
            if (m_workArea != null)
            {
                using (Graphics graphics = m_bitmap.MakeGraphics())
                using (ISimpleDrawer drawer = new SimpleGraphicsDrawer(graphics))
                {
                    m_workArea.IsNeedRedraw = true;
                    m_workArea.Draw(drawer);
                }
            }
            DrawBitmap();
        }

        public void RefreshContent()
        {
            ResizeAndRedrawContent();
        }

        /// <summary>
        /// Shows the buffer on the surface.
        /// </summary>
        public void DrawBitmap()
        {
            m_drawSurface.Invalidate();
        }

        private void DrawSurface_Paint(object sender, PaintEventArgs e)
        {
            if (m_bitmap.Bitmap != null)
                e.Graphics.DrawImageUnscaled(m_bitmap.Bitmap, 0, 0);
        }

        private void DrawSurface_Resize(object sender, EventArgs e)
        {
            ResizeAndRedrawContent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_bitmap.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// A panel painted only by the chart, without flicker.
        /// </summary>
        private sealed class DrawSurfacePanel : Panel
        {
            public DrawSurfacePanel()
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                         ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);
            }
        }
    }
}
