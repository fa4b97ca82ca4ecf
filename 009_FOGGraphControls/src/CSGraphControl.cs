using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FOG.Common.Geometry;
using FOG.GraphControls.Controls;
using FOG.GraphControls.Controls.CrossSection;
using FOG.GraphControls.Controls.Utilities.Tools;
using FOG.GraphControls.CoordinatePrimitive;
using FOG.GraphControls.Interfaces;
using FOG.GraphControls.Settings;
using FOG.GraphControls.WorkArea;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls
{
    /// <summary>
    /// The class represents a graphic widget to display crossing sections.
    /// </summary>
    public class CSGraphControl : FogChart, ISingleViewPortChartEvents
    {
        private const string SETTING_NAME = "fogCSGraphCtrl";
        private IFOGSetOfTabData2D m_setOfTabData2D;
        private IFOGSpecificObject m_crossSectionShape;
        // Доменно независимый объект для переключения систем координат.
        private readonly IViewPort2D m_viewPort;
        // Доменно зависимый объект.
        private readonly IFOGCrossingSectionSetting m_constructSettings;
        private ICSGraphControlSetting m_settings;
        private SurfaceSelectionDrawer m_selectionDrawer;
        private ToolsManager m_toolsManager;

        /// <summary>
        /// Creates the instance of <see cref="CSGraphControl"/> class.
        /// </summary>
        public CSGraphControl()
            : base()
        {
            // The work area is created first because InitializeSettings passes settings to it
            // through the Settings setter, and the view port and construct settings are then
            // attached to it.
            AutoZoomToNewCrossSection = true;
            WorkArea = new CrossSectionWorkArea();
            InitializeSettings();
            m_viewPort = new ViewPort2D();
            WorkArea.ViewPort = m_viewPort;
            m_constructSettings = new FogCrossingSectionSetting();
            StickUpConstructSettings();
            // The selection drawer is bound to the draw surface, so AllowDrawSelectionRectangle
            // works only after the constructor has run.
            m_selectionDrawer = new SurfaceSelectionDrawer(this.DrawSurface);
            this.DrawSurface.MouseWheel += this.DrawSurface_MouseWheel;
            this.DrawSurface.MouseMove += this.DrawSurface_MouseMove;
            this.DrawSurface.MouseDoubleClick += this.DrawSurface_MouseDoubleClick;
            this.DrawSurface.MouseClick += this.DrawSurface_MouseClick;
            this.DrawSurface.MouseDown += this.DrawSurface_MouseDown;
            this.DrawSurface.MouseUp += this.DrawSurface_MouseUp;
        }

        /// <summary>
        /// Обеспечивает автоматическое масштабирование на объект при его установке в контрол.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoZoomToNewCrossSection { get; set; }

        /// <summary>
        /// Gets or sets the crossing section.
        /// </summary>
        /// <value>The crossing section.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFOGSpecificObject CrossingSection
        {
            get { return m_crossSectionShape; }
            set
            {
                m_crossSectionShape = value;
                // Setting null keeps the current view. A non-null shape triggers ZoomAll only
                // while AutoZoomToNewCrossSection is on, and that also reloads the tabulated data.
                if (m_crossSectionShape != null && AutoZoomToNewCrossSection)
                {
                    ZoomAll();
                }
            }
        }

        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <value>The settings.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICSGraphControlSetting Settings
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
                // The work area follows the settings object, and setting null clears its settings
                // too. The getter then rebuilds the defaults the next time Settings is read.
                WorkArea.Settings = m_settings != null ? Settings.WorkArea : null;
            }
        }

        /// <summary>
        /// Gets or sets the work area.
        /// </summary>
        /// <value>The work area.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal new CrossSectionWorkArea WorkArea
        {
            get
            {
                return base.WorkArea as CrossSectionWorkArea;
            }
            set
            {
                base.WorkArea = value;
            }
        }

        /// <summary>
        /// Occurs when [chart mouse click].
        /// </summary>
        [Browsable(true)]
        public event ChartMouseAction ChartMouseClick;

        /// <summary>
        /// Occurs when [chart mouse move].
        /// </summary>
        [Browsable(true)]
        public event ChartMouseAction ChartMouseMove;

        /// <summary>
        /// Occurs when [chart mouse down].
        /// </summary>
        [Browsable(true)]
        public event ChartMouseAction ChartMouseDown;

        /// <summary>
        /// Occurs when [chart mouse up].
        /// </summary>
        [Browsable(true)]
        public event ChartMouseAction ChartMouseUp;

        /// <summary>
        /// Occurs when [chart mouse double click].
        /// </summary>
        [Browsable(true)]
        public event ChartMouseAction ChartMouseDoubleClick;

        /// <summary>
        /// Occurs when [chart mouse wheel].
        /// </summary>
        [Browsable(true)]
        public event ChartMouseAction ChartMouseWheel;

        /// <summary>
        /// Gets or sets a value indicating whether [allow draw selection rectangle].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow draw selection rectangle]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(true)]
        public bool AllowDrawSelectionRectangle
        {
            get
            {
                return m_selectionDrawer.AllowDrawSelectionRectangle;
            }
            set
            {
                m_selectionDrawer.AllowDrawSelectionRectangle = value;
            }
        }

        /// <summary>
        /// Прямоугольник изображения профиля участка (в физических координатах).
        /// </summary>
        /// <value>The crossing section image physical rectangle.</value>
        public IDomain2D CrossingSectionImageRectangle
        {
            get
            {
                if (WorkArea == null)
                {
                    return null;
                }
                // The image rectangle is in physical coordinates, the same system used by the
                // mouse events.
                return WorkArea.Backgroung.ImageRectangle;
            }
        }

        /// <summary>
        /// Изображение с профилем участка.
        /// </summary>
        /// <value>The crossing section image.</value>
        public Image CrossingSectionImage
        {
            get
            {
                if (WorkArea == null)
                {
                    return null;
                }
                return WorkArea.Backgroung.Image;
            }
            set
            {
                if (WorkArea != null)
                {
                    WorkArea.Backgroung.Image = value;
                }
            }
        }

        /// <summary>
        /// Загружает табулированные данные, вычисленные для объекта.
        /// </summary>
        internal void LoadSetOfTabData2D()
        {
            // With no shape the work area gets null data, which also turns off rectangle zoom.
            m_setOfTabData2D = m_crossSectionShape != null ? m_crossSectionShape.SetOfTabData2D : null;
            if (WorkArea != null)
            {
                WorkArea.TabularDataSet = m_setOfTabData2D;
            }
        }

        /// <summary>
        /// Фиксирует документированные настроки для последующей визуализации диаграмы
        /// с ними.
        /// </summary>
        internal void StickUpConstructSettings()
        {
            if (WorkArea != null)
            {
                WorkArea.ConstructSettings = m_constructSettings;
            }
        }

        /// <summary>
        /// Initializes the settings.
        /// </summary>
        protected void InitializeSettings()
        {
            Settings = new CrossSectionGraphControlSetting(SETTING_NAME);
        }

        /// <summary>
        /// Отображает весь профиль участка.
        /// </summary>
        public void ZoomAll()
        {
            try
            {
                // The tabulated data is reloaded before the full-extent zoom, so the extent comes
                // from the current shape.
                LoadSetOfTabData2D();
                if (WorkArea != null)
                {
                    // Any exception from loading, zooming or drawing is swallowed, and the view
                    // may then stay as it was.
                    this.WorkArea.ZoomToFullExtent();
                }
                DrawContent();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns index of the first profile point lying within the pick range of the location.
        /// </summary>
        /// <param name="center">The center.</param>
        /// <returns></returns>
        public int GetPointOnLocation(IPoint2D center)
        {
            if (CanNotVisualize)
            {
                return -1;
            }
            double range = 0;
            using (Graphics pic = this.CreateGraphics())
            {
                // Pick radius in physical units: physical units per device pixel times DpiX/25
                // pixels, which is roughly one millimetre of screen at that DPI. Example: 1000
                // units over 500 px is 2 units/px; at 96 dpi that is 3.84 px, so the radius is
                // 7.68 units.
                range = this.WorkArea.ViewPort.PhysicalPort.SizeX / this.WorkArea.ViewPort.DevicePort.Width * (pic.DpiX / 25f);
            }
            // Rows are scanned in table order and the first hit wins, so with overlapping points
            // the lowest index is returned, not the nearest point.
            for (int i = 0; i < m_crossSectionShape.Table.RowCount; i++)
            {
                double[] pnt = m_crossSectionShape.Table.Get(i);
                double x = pnt[0] - center.X;
                double y = pnt[1] - center.Y;
                if (x * x + y * y <= range * range)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Gets the point XY on line by location exact - using distance from point to line segment.
        /// </summary>
        /// <param name="center">The center.</param>
        /// <param name="previousVertexIndex">Index of previous vertex (on Z value list in profile shape data).</param>
        /// <returns></returns>
        public double[] GetPointOnLineByLocation(IPoint2D center, out int previousVertexIndex)
        {
            previousVertexIndex = -1;
            if (CanNotVisualize)
            {
                return null;
            }
            // Same pick radius as GetPointOnLocation, so point and segment hits agree at any zoom
            // level.
            double range = this.WorkArea.ViewPort.PhysicalPort.SizeX / this.WorkArea.ViewPort.DevicePort.Width * (this.CreateGraphics().DpiX / 25f);
            // Each segment joins row i and row i+1, so a table with fewer than two rows never
            // yields a hit and the result is null.
            for (int i = 0; i < m_crossSectionShape.Table.RowCount - 1; i++)
            {
                double[] leftP = m_crossSectionShape.Table.Get(i);
                double[] rightP = m_crossSectionShape.Table.Get(i + 1);

                var path = new GeometryLine(leftP[0], leftP[1], rightP[0], rightP[1]);
                double perpX, perpY;
                double distance = path.GetNormalParametersIfAny(center.X, center.Y, out perpX, out perpY);
                // A negative distance is skipped, so a location counts only when the segment gives
                // back a distance of zero or more; the first segment within range wins.
                if (distance >= 0 && distance <= range)
                {
                    // On a hit the out index is the left vertex of the segment; on a miss it stays
                    // -1.
                    previousVertexIndex = i;
                    return new[] { perpX, perpY };
                }
            }
            return null;
        }

        /// <summary>
        /// Определяет, есть ли точки в профиле, попавшие в прямоугольник, задаваемый
        /// двумя верхней левой и нижней правой вершинами.
        /// </summary>
        /// <param name="upperLeft">Верхняя левая точка прямоугольника.</param>
        /// <param name="bottomRight">Нижняя правая точка прямоугольника.</param>
        /// <returns>Да, если хотя бы одна точка попала в заданный прямоуголльник.</returns>
        public bool HasSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight)
        {
            if (CanNotVisualize)
            {
                return false;
            }
            for (int i = 0; i < m_crossSectionShape.Table.RowCount; i++)
            {
                var pnt = m_crossSectionShape.Table.Get(i);
                // Y grows upward in physical coordinates, so the upper-left corner has the larger
                // Y. Bounds are inclusive, and a rectangle with corners swapped selects nothing.
                if (pnt[0] >= upperLeft.X && pnt[0] <= bottomRight.X && pnt[1] <= upperLeft.Y && pnt[1] >= bottomRight.Y)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Возвращает индексы выбранных точек.
        /// </summary>
        /// <param name="upperLeft">Верхняя левая точка прямоугольника.</param>
        /// <param name="bottomRight">Нижняя правая точка прямоугольника.</param>
        /// <returns>Набор индексов.</returns>
        public List<int> GetSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight)
        {
            var indices = new List<int>();
            if (CanNotVisualize)
            {
                return indices;
            }
            for (int i = 0; i < m_crossSectionShape.Table.RowCount; i++)
            {
                var pnt = m_crossSectionShape.Table.Get(i);
                // Uses the same inclusive test as HasSelectedPoints, so the two always agree on
                // which points are inside.
                if (pnt[0] >= upperLeft.X && pnt[0] <= bottomRight.X && pnt[1] <= upperLeft.Y && pnt[1] >= bottomRight.Y)
                {
                    indices.Add(i);
                }
            }
            return indices;
        }

        /// <summary>
        /// Gets a value indicating whether this instance can not visualize.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can not visualize; otherwise, <c>false</c>.
        /// </value>
        private bool CanNotVisualize
        {
            get
            {
                // Both pick and selection methods check this first, so the table is read only when
                // a shape and its table are present.
                return WorkArea.ViewPort == null || m_crossSectionShape == null
                    || m_crossSectionShape.Table == null;
            }
        }

        /// <summary>
        /// Перерисовывает профиль участка на основе ранее используемых объектов-моделей, настроек
        /// отображения.
        /// </summary>
        public void RefreshContent()
        {
            try
            {
                // The data is reloaded from the current shape and redrawn without changing the
                // zoom.
                LoadSetOfTabData2D();
                DrawContent();
            }
            catch
            {
            }
        }

        private void DrawSurface_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (ChartMouseClick != null)
            {
                ChartMouseClick(this, new ChartMouseEventArgs(e,
                    WorkArea.ViewPort.ConvertToPhysical(e.Location)));
            }
        }

        private void DrawSurface_MouseWheel(object sender, MouseEventArgs e)
        {
            // Delta is divided by the system notch size, so one notch gives step 1. Integer
            // division makes a partial delta from a high-resolution wheel give step 0, and the
            // factor then is 1.
            int step = Math.Abs(e.Delta / SystemInformation.MouseWheelScrollDelta);
            // Each notch multiplies the scale by 1.25 forward or 0.8 backward; these are
            // reciprocals, so one notch in and one notch out restore the zoom. Example: two
            // notches forward give 1.5625.
            double scroll = Math.Pow((e.Delta > 0 ? 1.25 : 0.8), step);
            // The zoom is applied before the event is raised, so the physical location passed to
            // handlers uses the new view.
            WorkArea.Zoom(scroll);
            ResizeAndRedrawContent();
            if (ChartMouseWheel != null)
            {
                ChartMouseWheel(this, new ChartMouseEventArgs(e,
                    WorkArea.ViewPort.ConvertToPhysical(e.Location)));
            }
        }

        private void DrawSurface_MouseMove(object sender, MouseEventArgs e)
        {
            if (ChartMouseMove != null)
            {
                ChartMouseMove(this, new ChartMouseEventArgs(e,
                    WorkArea.ViewPort.ConvertToPhysical(e.Location)));
            }
        }

        private void DrawSurface_MouseDown(object sender, MouseEventArgs e)
        {
            // The base mouse-down handling runs before the chart event, matching the order used
            // for mouse-up.
            OnMouseDown(e);
            if (ChartMouseDown != null)
            {
                ChartMouseDown(this, new ChartMouseEventArgs(e,
                    WorkArea.ViewPort.ConvertToPhysical(e.Location)));
            }
        }

        private void DrawSurface_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
            if (ChartMouseUp != null)
            {
                ChartMouseUp(this, new ChartMouseEventArgs(e,
                    WorkArea.ViewPort.ConvertToPhysical(e.Location)));
            }
        }

        private void DrawSurface_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (ChartMouseDoubleClick != null)
            {
                ChartMouseDoubleClick(this, new ChartMouseEventArgs(e,
                    WorkArea.ViewPort.ConvertToPhysical(e.Location)));
            }
        }

        /// <summary>
        /// Gets or sets the tools manager.
        /// </summary>
        /// <value>The tools manager.</value>
        public ToolsManager ToolsManager
        {
            get
            {
                return m_toolsManager;
            }
            set
            {
                m_toolsManager = value;
                if (m_toolsManager != null)
                {
                    // Handlers are added for each matching tool. Assigning the same manager again
                    // adds them twice, and handlers on a replaced manager are not removed.
                    foreach (var tool in m_toolsManager.Tools)
                    {
                        if (tool is PanGraphicControlTool)
                        {
                            ((PanGraphicControlTool)tool).Pan += OnPanTool;
                        }
                        if (tool is RectangleGraphicControlTool)
                        {
                            ((RectangleGraphicControlTool)tool).RectangleSelected += OnRectangleSelectedTool;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ствойство получения области отображения.
        /// </summary>
        /// <value>The draw area bound.</value>
        protected override Rectangle DrawAreaBound
        {
            get
            {
                if (WorkArea == null)
                {
                    // A 1x1 rectangle is returned when there is no work area, so the bound is
                    // never empty.
                    return new Rectangle(0, 0, 1, 1);
                }
                return WorkArea.DrawArea.AreaBoundary;
            }
        }

        private void OnRectangleSelectedTool(RectangleGraphicControlTool sender, Rectangle screenRectange)
        {
            // With no tabulated data loaded there is nothing to fit, so rectangle zoom does
            // nothing and no redraw happens.
            if (WorkArea.TabularDataSet == null)
            {
                return; // nothing to scale
            }
            // Only the two rectangle zoom modes change the view; any other mode still redraws.
            if (sender.Mode == FogChartToolCode.ZoomRectangleIn)
            {
                WorkArea.ZoomIn(ScreenToLocalRect(screenRectange));
            }
            else if (sender.Mode == FogChartToolCode.ZoomRectangleOut)
            {
                WorkArea.ZoomOut(ScreenToLocalRect(screenRectange));
            }
            ResizeAndRedrawContent();
        }

        private void OnPanTool(PanGraphicControlTool sender, Point startPanPoint,
            Point finishPanPoint)
        {
            // The shift is start minus finish, which is the opposite of the mouse motion;
            // WorkArea.Translate receives it in this sign.
            Size shift = new Size(startPanPoint.X - finishPanPoint.X, startPanPoint.Y - finishPanPoint.Y);
            WorkArea.Translate(shift);
            ResizeAndRedrawContent();
        }
    }
}
