/*
 * Plots tabular time-series data through a TSWorkArea whose viewport treats X as time, using
 * double buffering. Content is rendered into an off-screen FogBitmap and then copied onto the
 * DrawSurface panel. Data come either from TimeSeries, which replaces the data set and zooms to
 * fit, or from TimeSeriesTableSet, which swaps the data without redrawing. Settings are created
 * with defaults at construction, and their work-area part is handed to the work area. A resize
 * recomputes the layout and re-renders the buffer, while a paint only copies the existing buffer
 * to the screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DrawGp;
using FOG.GraphControls.CoordinatePrimitive;
using FOG.GraphControls.Settings;
using FOG.GraphControls.WorkArea;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.Common;

namespace FOG.GraphControls
{
    public class TSGraphControl : UserControl
    {
        private const string NAME_TASK_CONSTRUCT_SETTINGS = "fogTSGraphCtrl";

        private readonly IViewPort2D m_viewPort = new ViewPort2D();
        private readonly TSWorkArea m_workArea = new TSWorkArea();

        private IFogTimeSeries m_timeSeries;
        private ITSGraphControlSetting m_settings;
        private IFOGSetOfTabData2D m_setOfTabData2D;

        /// <summary>
        /// The off-screen buffer starts at 1×1 and is recreated at the panel's size on every
        /// render.
        /// </summary>
        private readonly FogBitmap m_bitmap = new FogBitmap(new Bitmap(1, 1));

        private IContainer components;
        private Panel DrawSurface;

        /// <summary>
        /// Settings are created first, so the work area has its settings before the viewport and
        /// the initial, empty data set are attached.
        /// </summary>
        public TSGraphControl()
        {
            InitializeComponent();
            InitializeSettings();
            m_viewPort.IsTimeAxisX = true;
            m_workArea.ViewPort = m_viewPort;
            StickUpConstructDataSet();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFOGSetOfTabData2D TimeSeriesTableSet
        {
            get { return m_setOfTabData2D; }
            // Does not redraw; the new data appear on the next render.
            set
            {
                m_setOfTabData2D = value;
                if (m_workArea != null)
                {
                    m_workArea.TabularDataSet = m_setOfTabData2D;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFogTimeSeries TimeSeries
        {
            get { return m_timeSeries; }
            // A null series clears the work area's data; ZoomAll then fits the viewport and
            // re-renders.
            set
            {
                m_timeSeries = value;
                StickUpConstructDataSet();
                ZoomAll();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ITSGraphControlSetting Settings
        {
            get
            {
                if (m_settings == null)
                {
                    InitializeSettings();
                }
                return m_settings;
            }
            set
            {
                m_settings = value;
                if (m_workArea != null)
                {
                    // The Settings getter is safe to call here because m_settings was just
                    // assigned a non-null value, so no lazy creation recurses.
                    m_workArea.Settings = (m_settings != null) ? Settings.WorkArea : null;
                }
            }
        }

        private void StickUpConstructDataSet()
        {
            if (m_workArea != null)
            {
                m_workArea.TabularDataSet = (m_timeSeries != null) ? m_timeSeries.SetOfTabData2D : null;
            }
        }

        private void InitializeSettings()
        {
            Settings = new TSGraphControlSetting(NAME_TASK_CONSTRUCT_SETTINGS);
            Settings.DiscardAllValuesToDefaults();
        }

        private Rectangle GetWorkArea()
        {
            return SubAreaUtils.CloneRectangle(DrawSurface.ClientRectangle);
        }

        /// <summary>
        /// Recreates the buffer at the panel's client size and renders into it. Drawing exceptions
        /// are swallowed, leaving the buffer as far as it was drawn.
        /// </summary>
        private void DrawIntoBufferBitmap()
        {
            m_bitmap.CreateBitmap(GetWorkArea().Size, Color.Red);
            try
            {
                using (Graphics g = m_bitmap.MakeGraphics())
                {
                    Draw(g);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The graphics container isolates the white clear, anti-aliasing, gamma-corrected
        /// compositing and pixel units. EndContainer restores the caller's graphics state after the
        /// work area has drawn.
        /// </summary>
        internal void Draw(Graphics graphics)
        {
            GraphicsContainer state = graphics.BeginContainer();
            graphics.Clear(Color.White);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.CompositingQuality = CompositingQuality.GammaCorrected;
            graphics.PageUnit = GraphicsUnit.Pixel;

            ISimpleDrawer simpleDrawer = new SimpleGraphicsDrawer(graphics);
            m_workArea.Draw(simpleDrawer);

            graphics.EndContainer(state);
        }

        internal void DrawBitmap()
        {
            using (Graphics screenGraphics = DrawSurface.CreateGraphics())
            {
                Bitmaps.DrawBitmap(screenGraphics, GetWorkArea(), m_bitmap.Bitmap);
            }
        }

        internal void DrawContent()
        {
            if (m_workArea != null)
            {
                DrawIntoBufferBitmap();
                DrawBitmap();
            }
        }

        /// <summary>
        /// The work area recomputes its layout against a screen graphics for the new panel size,
        /// and the buffer is re-rendered. Copying to the screen is left to the caller, as OnResize
        /// does.
        /// </summary>
        internal void ResizeContent()
        {
            try
            {
                if (m_workArea != null)
                {
                    using (Graphics screenGraphics = DrawSurface.CreateGraphics())
                    {
                        ISimpleDrawer simpleDrawer = new SimpleGraphicsDrawer(screenGraphics);
                        m_workArea.Resize(GetWorkArea(), simpleDrawer);
                    }
                    DrawIntoBufferBitmap();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Normalizes the viewport to the data before the buffer is re-rendered and shown; failures
        /// are swallowed.
        /// </summary>
        internal void ZoomAll()
        {
            try
            {
                if (m_workArea != null)
                {
                    m_workArea.NormalizeViewPort();
                }
                DrawContent();
            }
            catch (Exception)
            {
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ResizeContent();
            DrawBitmap();
        }

        /// <summary>
        /// Paint only copies the existing buffer; rendering happens in DrawContent and
        /// ResizeContent.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawBitmap();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TSGraphControl));
            DrawSurface = new Panel();
            SuspendLayout();
            resources.ApplyResources(DrawSurface, "DrawSurface");
            DrawSurface.BackColor = Color.Transparent;
            DrawSurface.Name = "DrawSurface";
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(DrawSurface);
            Name = "TSGraphControl";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
