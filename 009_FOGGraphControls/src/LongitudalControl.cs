/*
 * Shows a longitudinal profile held by a LongitudinalProfileContext, whose work area becomes this
 * chart's WorkArea and does the layout, zooming and drawing. Data loading, zoom commands and
 * events from the attached tools (click, double-click, pan, rectangle) are turned into selection
 * changes, edit requests or view changes, and the content is then redrawn. The
 * m_sendOnChangePictureEvent flag gates OnChangeSurfacePicture: code arms it before a change that
 * should be reported, and firing clears it, so each arming yields at most one notification. The
 * chosen tool mode is kept in m_mode, so a ToolsManager assigned later still receives the current
 * mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FOG.Common;
using FOG.GraphControls.Controls.Utilities.Tools;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls
{
    internal class LongitudalControl : FogChart
    {
        /// <summary>
        /// Owns the datasets, settings, drawers factory and work area; the control only reads them
        /// back through its properties.
        /// </summary>
        private readonly LongitudinalProfileContext m_profileContext = new LongitudinalProfileContext();
        /// <summary>
        /// Remembered so that the ToolsManager setter can apply it to a manager assigned after the
        /// mode was chosen.
        /// </summary>
        protected FogChartToolCode m_mode = FogChartToolCode.SelectTool;
        /// <summary>
        /// When false, FireOnChangeSurfacePictureEvent does nothing; set to true right before
        /// redraws that must be reported.
        /// </summary>
        private bool m_sendOnChangePictureEvent;
        /// <summary>
        /// Its tools feed the click, pan and rectangle handlers below; it is disposed together with
        /// this control.
        /// </summary>
        private ToolsManager m_toolsManager;
        private IContainer components;

        /// <summary>
        ///   Constructor
        /// </summary>
        public LongitudalControl()
        {
            // Construction errors are shown to the user instead of being thrown, so the control
            // may exist with its setup unfinished.
            try
            {
                InitializeComponent();
                // Makes ProfileWorkArea, which casts WorkArea, refer to the context's work area.
                WorkArea = m_profileContext.WorkArea;

                ProfileWorkArea.PhysicalExtentChanged += RaisePhysicalExtentChanged;
                DrawSurface.MouseWheel += DrawSurface_MouseWheel;

                // Armed so that the first redraw after construction is reported.
                m_sendOnChangePictureEvent = true;
            }
            catch (Exception exception)
            {
                CommonUtils.ShowUnknownErrorMessage(null, exception);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ILongitudinalProfileDataset ProfileDataset
        {
            get { return m_profileContext.ProfileDataset; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ILongitudinalProfileDataset ProfileBackgroundDataset
        {
            get { return m_profileContext.ProfileBackgroundDataset; }
        }

        /// <summary>
        ///   Sets Longitudinal Profile Data
        /// </summary>
        /// <param name = "dataset">Longitudinal Profile Communication Dataset</param>
        public void LoadData(ILongitudinalProfileDataset dataset)
        {
            // ZoomAll fits the new extent and arms the flag after its redraw, so the
            // FireOnChangeSurfacePictureEvent call inside DrawProfile then notifies subscribers.
            this.m_profileContext.LoadData(dataset);
            this.ZoomAll();
            this.DrawProfile();
        }

        /// <summary>
        ///   Sets Longitudinal Profile Background Data
        /// </summary>
        /// <param name = "dataset">Longitudinal Profile Communication Dataset</param>
        public void LoadBackgroundData(ILongitudinalProfileDataset dataset)
        {
            // Read before loading, because loading replaces the background; redraw happens when
            // the new data is not empty or when an old non-empty background is being cleared, so
            // going from empty to empty is skipped. The dataset argument must not be null, since
            // its IsEmpty is read.
            bool hadBackground = ProfileBackgroundDataset != null && !ProfileBackgroundDataset.IsEmpty;
            this.m_profileContext.LoadBackgroundData(dataset);
            if (!dataset.IsEmpty || hadBackground)
            {
                this.ZoomAll();
                this.DrawProfile();
            }
        }

        public IProfileDrawersFactory DrawersFactory
        {
            set { this.m_profileContext.DrawersFactory = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsTableVisible
        {
            get { return ProfileWorkArea.IsTableVisible; }
            set
            {
                // Arms the notification so the next redraw after the table is shown or hidden is
                // reported.
                this.m_sendOnChangePictureEvent = true;
                ProfileWorkArea.IsTableVisible = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ILongitudalProfileControlSetting Settings
        {
            get { return this.m_profileContext.Settings; }
            set { this.m_profileContext.Settings = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ContainsChangedElements
        {
            // False when no dataset is loaded.
            get { return ProfileDataset != null && ProfileDataset.ContainsChangedElements; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkArea.WorkArea ProfileWorkArea
        {
            // Null when WorkArea is not this type, which is why DrawProfile and DrawAreaBound
            // check for null.
            get { return WorkArea as WorkArea.WorkArea; }
        }

        public ToolsManager ToolsManager
        {
            set
            {
                // Assigning null only clears the field and skips wiring.
                this.m_toolsManager = value;
                if (this.m_toolsManager == null)
                {
                    return;
                }
                // Every tool reports clicks and double-clicks; pan and rectangle tools are also
                // wired to their own events.
                foreach (GraphicControlTool tool in m_toolsManager.Tools)
                {
                    tool.Click += OnClick;
                    tool.DoubleClick += OnDoubleClick;
                    if (tool is PanGraphicControlTool)
                    {
                        ((PanGraphicControlTool) tool).Pan += OnPan;
                    }

                    if (tool is RectangleGraphicControlTool)
                    {
                        ((RectangleGraphicControlTool) tool).RectangleSelected += OnRectangleSelected;
                    }
                }

                // Applies the mode stored earlier by the Mode setter.
                this.m_toolsManager.Mode = m_mode;
            }
        }

        private void OnRectangleSelected(RectangleGraphicControlTool sender, Rectangle screenRectange)
        {
            // Without a dataset the rectangle is ignored and nothing is redrawn.
            if (this.ProfileDataset == null)
            {
                return;
            }

            // In the Id tool mode manholes take priority: pipes are searched only when no manhole
            // intersects; an empty id means nothing was hit.
            if (sender.Mode == FogChartToolCode.IdTool)
            {
                IDomain2D domain = ScreenToDomainRect(screenRectange);
                String id = ProfileDataset.Manholes.FindIntersectingItemId(domain);
                if (id.Length > 0)
                {
                    FireOnEditManholeEvent(id);
                }
                else
                {
                    id = ProfileDataset.Pipes.FindIntersectingItemId(domain);
                    if (id.Length > 0)
                    {
                        FireOnEditPipeEvent(id);
                    }
                }
            }
            else if (sender.Mode == FogChartToolCode.SelectTool)
            {
                IDomain2D domain = ScreenToDomainRect(screenRectange);
                ProfileDataset.Select(domain);
                FireOnSelectObjectsEvent();
            }
            else if (sender.Mode == FogChartToolCode.ZoomIn)
            {
                // Zoom rectangles stay in control pixels, while Id and Select rectangles are
                // converted to domain coordinates.
                ProfileWorkArea.ZoomIn(ScreenToLocalRect(screenRectange));
            }
            else if (sender.Mode == FogChartToolCode.ZoomOut)
            {
                ProfileWorkArea.ZoomOut(ScreenToLocalRect(screenRectange));
            }

            // Runs for every mode, including ones not handled above, so the view is always
            // refreshed and reported.
            this.ResizeAndDraw();
        }

        private void ResizeAndDraw()
        {
            // Arming first makes sure the resize is always reported to OnChangeSurfacePicture
            // subscribers.
            this.m_sendOnChangePictureEvent = true;
            this.ResizeAndRedrawContent();
            this.FireOnChangeSurfacePictureEvent();
        }

        private void OnPan(PanGraphicControlTool sender, Point startPanPoint, Point finishPanPoint)
        {
            // The vector points from the end of the drag back to its start; dragging from (100,50)
            // to (130,40) gives (-30,10), which is passed to Translate.
            Size translationVector = new Size(
                startPanPoint.X - finishPanPoint.X,
                startPanPoint.Y - finishPanPoint.Y);
            ProfileWorkArea.Translate(translationVector);
            this.ResizeAndDraw();
        }

        private void OnDoubleClick(GraphicControlTool sender, Point point)
        {
            // Only the Select tool opens editors on double-click, and only with a dataset loaded.
            if (sender.Mode == FogChartToolCode.SelectTool && ProfileDataset != null)
            {
                IPoint2D domainPoint = ScreenToDomainPoint(point);
                string id;

                // The layer that currently has a selection decides whether a manhole or a pipe is
                // looked up; with neither selected, manholes are used.
                if (ProfileDataset.Manholes.IsSelected)
                {
                    id = ProfileDataset.Manholes.FindIntersectingItemId(domainPoint);
                    FireOnEditManholeEvent(id);
                }
                else if (ProfileDataset.Pipes.IsSelected)
                {
                    id = ProfileDataset.Pipes.FindIntersectingItemId(domainPoint);
                    FireOnEditPipeEvent(id);
                }
                else
                {
                    // По умолчанию колодец
                    id = ProfileDataset.Manholes.FindIntersectingItemId(domainPoint);
                    FireOnEditManholeEvent(id);
                }

                // Selection is reported again and the bitmap redrawn, without a surface-picture
                // notification.
                FireOnSelectObjectsEvent();
                this.DrawBitmap();
            }
        }

        private void OnClick(GraphicControlTool sender, Point point)
        {
            // Shift-click in Select mode selects the manhole under the point.
            if (sender.Mode == FogChartToolCode.SelectTool && Control.ModifierKeys == Keys.Shift && ProfileDataset != null)
            {
                IPoint2D domainPoint = ScreenToDomainPoint(point);

                ProfileDataset.SelectManhole(domainPoint);
                
                FireOnSelectObjectsEvent();
                this.DrawBitmap();
            }
        }

        /// <summary>
        ///   Draws the longitudinal profile in to the custom graphics using the specified rectangle
        /// </summary>
        /// <param name="graphics">Graphics to draw in</param>
        /// <param name="rectangleToDraw">Rectangle for profile</param>
        /// <param name="scaleSymbols">Needs to scale symbols or not</param>
        public void DrawToCustomRectangle(Graphics graphics, Rectangle rectangleToDraw, bool scaleSymbols)
        {
            // Without symbol scaling the graphics is switched to pixel units at scale 1; the
            // surface is cleared to white either way.
            PrepareGraphics(graphics, scaleSymbols);

            using (ISimpleDrawer drawer = new SimpleGraphicsDrawer(graphics) {ScaleSymbolsAccordingToUnits = scaleSymbols})
            {
                DrawToCustomRectangle(drawer, rectangleToDraw);
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
            }
        }

        /// <summary>
        ///   Draws the longitudinal profile through the drawer into the rectangle
        /// </summary>
        public void DrawToCustomRectangle(ISimpleDrawer drawer, Rectangle rectangleToDraw)
        {
            // The current boundary is saved, the work area is laid out for the target rectangle
            // and drawn, then laid out again against the draw surface's graphics so the on-screen
            // view is left as it was.
            var areaBoundary = ProfileWorkArea.AreaBoundary;
            ProfileWorkArea.Resize(rectangleToDraw, drawer);
            ProfileWorkArea.Draw(drawer);
            using (var g = DrawSurface.CreateGraphics())
            {
                ISimpleDrawer surfaceDrawer = new SimpleGraphicsDrawer(g);
                ProfileWorkArea.Resize(areaBoundary, surfaceDrawer);
            }
        }

        private static void PrepareGraphics(Graphics graphics, bool scaleSymbols)
        {
            var pageUnit = graphics.PageUnit;
            graphics.PageUnit = pageUnit;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.Default;
            // Pixel units at scale 1 make one drawing unit equal one device pixel.
            if (!scaleSymbols)
            {
                graphics.PageUnit = GraphicsUnit.Pixel;
                graphics.PageScale = 1;
            }
            graphics.Clear(Color.White);
        }
        
        /// <summary>
        ///   Draws the longitudinal profile in to the custom graphics
        /// </summary>
        /// <param name="graphics">Graphics to draw in</param>
        public void Draw(Graphics graphics)
        {
            // BeginContainer and EndContainer undo the unit, smoothing and offset changes so the
            // caller's graphics settings come back; the current layout is drawn as is, without
            // resizing.
            var state = graphics.BeginContainer();
            graphics.Clear(Color.White);
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.Default;
            graphics.PageUnit = GraphicsUnit.Pixel;
            graphics.PageScale = 1;
            ISimpleDrawer drawer = new SimpleGraphicsDrawer(graphics);
            ProfileWorkArea.Draw(drawer);
            graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
            graphics.EndContainer(state);
        }

        /// <summary>
        ///   Draws longitudinal profile
        /// </summary>
        public void DrawProfile()
        {
            if (ProfileWorkArea == null)
            {
                return;
            }
            // Forces the work area to redraw its content in full.
            this.ProfileWorkArea.IsNeedRedraw = true;

            this.DrawContent();
            this.FireOnChangeSurfacePictureEvent();
        }

        /// <summary>
        ///   Calculates new size to restrict the drawing area size
        /// </summary>
        /// <param name = "originalSize">Original size</param>
        /// <param name = "newSize">New size</param>
        /// <returns>New restricted to area size </returns>
        private static Size GetRestrictSize(Size originalSize, Size newSize, ref float coef)
        {
            // Fits the original aspect ratio inside newSize: original 2000x500 (ratio 4) into
            // 800x600 (ratio 1.33) is wider, so the width becomes 800 and the height 800/4 = 200,
            // with coef = 800/2000 = 0.4. A zero original height or width returns a size with 0 on
            // that side and coef 1.
            Size result = new Size(1, 1);
            coef = 1;
            if (originalSize.Height == 0)
            {
                return new Size(newSize.Width, 0);
            }
            if (originalSize.Width == 0)
            {
                return new Size(0, newSize.Height);
            }
            var originalProportion = ((float)originalSize.Width) / ((float)originalSize.Height);
            var newProportion = ((float)newSize.Width) / ((float)newSize.Height);
            if (originalProportion > newProportion)
            {
                result.Width = newSize.Width;
                result.Height = (int)((newSize.Width) / originalProportion);
            }
            else
            {
                result.Width = (int)((newSize.Height) * originalProportion);
                result.Height = newSize.Height;
            }
            // The coefficient is the scale from the original size to the result, taken from the
            // widths.
            coef = (float)result.Width / originalSize.Width;
            return result;
        }

        /// <summary>
        ///   Gets restricted bitmap size to area with the specified size. Used to make very large profiles more clear and easier to be viewed.
        /// </summary>
        /// <param name = "size">Original size</param>
        /// <param name="coefficient">Size restricting coefficient according to the specifed size</param>
        /// <returns>Result bitmap size. Contains area aspect ratio and small than the specified size</returns>
        public Size GetAdjustedBitmapSize(Size size, out float coefficient)
        {
            coefficient = 1;
            // Uses the size of the work area's current bounds as the original size.
            return GetRestrictSize(GetWorkArea().Size, size, ref coefficient);
        }

        public FogChartToolCode Mode
        {
            set
            {
                // Stored even with no manager yet, so the ToolsManager setter can apply it later.
                this.m_mode = value;
                if (this.m_toolsManager != null)
                {
                    this.m_toolsManager.Mode = value;
                }
            }
        }

        protected override Rectangle DrawAreaBound
        {
            get
            {
                // A 1x1 rectangle stands in when there is no work area.
                if (ProfileWorkArea == null)
                {
                    return new Rectangle(0, 0, 1, 1);
                }

                return ProfileWorkArea.DrawArea.AreaBoundary;
            }
        }

        private Point ScreenToLocalPoint(Point point)
        {
            // Converts from screen coordinates to the draw surface's client pixels.
            return DrawSurface.PointToClient(point);
        }

        private IPoint2D ScreenToDomainPoint(Point point)
        {
            // The main viewport maps client pixels to physical profile coordinates.
            return ProfileWorkArea.MainViewPort.ConvertToPhysical(ScreenToLocalPoint(point));
        }

        private IDomain2D ScreenToDomainRect(Rectangle rect)
        {
            return ProfileWorkArea.MainViewPort.ConvertToPhysical(ScreenToLocalRect(rect));
        }

        internal void OnProfileSettingsChanges()
        {
            // Rebuilds the work area's viewports so changed settings take effect.
            ProfileWorkArea.UpdateViewPortList(CommonUtils.Missing);
        }

        /// <summary>
        ///   On PhysicalExtentChanged event handler
        /// </summary>
        public event OnPhysicalExtentChanged PhysicalExtentChanged;

        private void RaisePhysicalExtentChanged(IDomain2dCollection currentPhysicalDomains)
        {
            // Forwards the work area's extent change to this control's subscribers.
            if (PhysicalExtentChanged != null)
                PhysicalExtentChanged(currentPhysicalDomains);
        }

        public delegate void OnChangePicture();

        public delegate void OnEditObject(string id);

        public delegate void OnSelectObject(IFOGLongitudinalSectionContent sectionObject);

        /// <summary>
        ///   On Longitudal Control pipes edit event handler
        /// </summary>
        public event OnEditObject OnEditPipe;

        /// <summary>
        /// Virtual, so derived controls can change how pipe edit requests are raised.
        /// </summary>
        protected virtual void FireOnEditPipeEvent(string id)
        {
            if (OnEditPipe != null)
                OnEditPipe(id);
        }

        /// <summary>
        ///   On Longitudal Control manholes edit event handler
        /// </summary>
        public event OnEditObject OnEditManhole;

        private void FireOnEditManholeEvent(string id)
        {
            if (OnEditManhole != null)
                OnEditManhole(id);
        }

        /// <summary>
        ///   On ChangeSurfacePicture event handler
        /// </summary>
        public event OnChangePicture OnChangeSurfacePicture;

        private void FireOnChangeSurfacePictureEvent()
        {
            // Not armed means this change is not reported.
            if (!this.m_sendOnChangePictureEvent)
            {
                return;
            }
            if (OnChangeSurfacePicture != null)
                OnChangeSurfacePicture();
            // Cleared even with no subscribers, so a later notification needs a new arming.
            this.m_sendOnChangePictureEvent = false;
        }

        /// <summary>
        ///   On SelectObjects event handler
        /// </summary>
        public event OnSelectObject OnSelectObjects;

        private void FireOnSelectObjectsEvent()
        {
            // Subscribers receive the dataset's current selection; nothing is sent without a
            // dataset.
            if (ProfileDataset != null)
                if (OnSelectObjects != null)
                    OnSelectObjects(ProfileDataset.GetSelectedObjects());
        }

        private void DrawSurface_MouseWheel(object sender, MouseEventArgs e)
        {
            // One notch is Delta 120; with 3 scroll lines the step is 3 and the zoom factor 1 +
            // 0.1 * 3 = 1.3, while -120 gives 0.7. Integer division means a Delta of 40 with 3
            // lines yields a step of 1.
            var step = e.Delta * SystemInformation.MouseWheelScrollLines / 120;
            try
            {
                if (step != 0)
                {
                    this.ProfileWorkArea.Zoom(1 + 0.1 * step);
                }
            }
            catch (Exception)
            {
            }

            // Zoom errors are swallowed, yet the view is still redrawn and reported.
            this.m_sendOnChangePictureEvent = true;
            this.ResizeAndRedrawContent();
            this.FireOnChangeSurfacePictureEvent();
        }

        /// <summary>
        ///   Zooms profile to the full size. Takes into account all background objects.
        /// </summary>
        public void ZoomAll()
        {
            try
            {
                // Errors are swallowed; the flag is armed after the redraw, so this call reports
                // nothing itself and the next firing does.
                this.m_profileContext.ZoomAll();
                this.ResizeAndRedrawContent();
                this.m_sendOnChangePictureEvent = true;
            }
            catch (Exception)
            {
            }
        }
     
        public void UnselectAll()
        {
            try
            {
                // Arming first lets DrawProfile report the changed picture; any error is
                // swallowed.
                this.m_sendOnChangePictureEvent = true;
                this.ProfileDataset.DeselectAll();
                this.FireOnSelectObjectsEvent();
                this.DrawProfile();
            }
            catch (Exception)
            {
            }
        }

        public void SelectAll()
        {
            try
            {
                // Arming first lets DrawProfile report the changed picture; any error is
                // swallowed.
                this.m_sendOnChangePictureEvent = true;
                this.ProfileDataset.SelectAll();
                this.FireOnSelectObjectsEvent();
                this.DrawProfile();
            }
            catch (Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The tools manager is disposed whether or not disposing is true.
            if (m_toolsManager != null)
            {
                m_toolsManager.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: the control's stored properties are applied from its resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LongitudalControl));
            this.SuspendLayout();
            // 
            // LongitudalControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "LongitudalControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
    }
}
