/*
 * Lays out and draws an X-Y chart of one object's point lists. Five sub-areas are added in this
 * order: background image, grid lines, horizontal axis, vertical axis and curves. Setting
 * ObjectToVisualize passes it to the draw area and fits the background image to the points'
 * extent, and setting Settings hands each sub-area its part. ResizeSubArea takes the axes from the
 * area boundary, gives the rest to the plot layers and the view port, then rebuilds the axis
 * marks. ZoomToFullExtent fits the view port to the points.
 */
using System;
using System.Drawing;
using FOG.GraphControls.AxisArea;
using FOG.GraphControls.CoordinatePrimitive;
using FOG.GraphControls.WorkArea.Common;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls.WorkArea.CrossSections
{
    /// <summary>
    /// Work area of an X-Y chart of one visualizable object: axes left and below, grid and the
    /// point lists of the object as polylines with a symbol at each point.
    /// </summary>
    internal sealed class SimpleXyWorkAreaAdvanced : SingleViewPortGraphArea
    {
        private ICrossSectionWorkAreaSetting m_settings;
        private IFogVisualizableSpecialObject m_objectToVisualize;

        public SimpleXyWorkAreaAdvanced()
        {
            Background = new BackgroundImageArea();
            BackgroundMarkLines = new BackgroundMarkLinesArea();
            AxisX = new Axis(TypeAxis.Horizontal);
            AxisY = new Axis(TypeAxis.Vertical);
            DrawArea = new SimpleXyDrawArea();

            // The image area comes first and the curve area last.
            AddGraphArea(Background);
            AddGraphArea(BackgroundMarkLines);
            AddGraphArea(AxisX);
            AddGraphArea(AxisY);
            AddGraphArea(DrawArea);

            m_resizeSubAreaBeforeDraw = true;
        }

        public BackgroundImageArea Background { get; private set; }
        public BackgroundMarkLinesArea BackgroundMarkLines { get; private set; }

        /// <summary>
        /// Image drawn behind the points, over their extent.
        /// </summary>
        public Image BackgroundImage
        {
            get { return Background.Image; }
            set { Background.Image = value; }
        }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public SimpleXyDrawArea DrawArea { get; private set; }

        public IFogVisualizableSpecialObject ObjectToVisualize
        {
            get { return m_objectToVisualize; }
            set
            {
                m_objectToVisualize = value;
                DrawArea.ObjectToVisualize = value;
                // The image rectangle follows the points; with no points it is an empty extent,
                // which BackgroundImageArea skips.
                Background.ImageRectangle = GetPointsExtent();
                IsNeedRedraw = true;
            }
        }

        public ICrossSectionWorkAreaSetting Settings
        {
            get { return m_settings; }
            set
            {
                m_settings = value;
                // A null value is stored, but the sub-areas keep the settings they were given
                // before.
                if (m_settings == null)
                    return;
                BackgroundMarkLines.Settings = m_settings.BackgroundArea;
                AxisX.Settings = m_settings.AxisX;
                AxisY.Settings = m_settings.AxisY;
                DrawArea.ConstructSettings = m_settings.Construct;
            }
        }

        /// <summary>
        /// The extent of all points of the object, or a default square without points.
        /// </summary>
        public void ZoomToFullExtent()
        {
            if (ViewPort == null)
                return;
            // With no points a default square around the origin is used instead.
            Domain2D extent = GetPointsExtent();
            if (extent.IsEmpty)
                extent = new Domain2D(-50, -50, 100, 100);
            // Points that all lie on one vertical line, for example all at X = 5, give zero width;
            // size 1 keeps the extent from being degenerate.
            if (extent.SizeX <= 0)
                extent.SizeX = 1;
            if (extent.SizeY <= 0)
                extent.SizeY = 1;
            extent.Zoom(1.1);
            // A view port that was never laid out gets a 100 by 100 device port, so the fit has a
            // device size to map to.
            if (ViewPort.DevicePort.IsEmpty)
                NormalizeDeviceViewPort(ViewPort, new Rectangle(0, 0, 100, 100));
            ZoomToPhysicalExtent(ViewPort, extent);
        }

        private Domain2D GetPointsExtent()
        {
            // Union of every point of every list; it stays empty when the object or its
            // representation is null, or when no list has points.
            Domain2D extent = new Domain2D();
            if (m_objectToVisualize != null && m_objectToVisualize.VisualRepresentation != null)
            {
                foreach (IVisualizablePoints points in m_objectToVisualize.VisualRepresentation)
                {
                    foreach (IPoint2D point in points)
                        extent.UnionWith(point);
                }
            }
            return extent;
        }

        protected override void ResizeSubArea(ISimpleDrawer simpleDrawer)
        {
            // Example: with an area of 0,0,800,600, an axis Y needing 60 and an axis X needing 40,
            // the plot is (60,0)-(800,560), axis Y is 0,0,60,560 and axis X is 60,560,740,40.
            Rectangle area = AreaBoundary;
            int widthY = AxisY.GetRequiredWidth(simpleDrawer);
            // The horizontal axis reports its height through GetRequiredWidth.
            int heightX = AxisX.GetRequiredWidth(simpleDrawer);
            Rectangle drawRectangle = Rectangle.FromLTRB(area.Left + widthY, area.Top, area.Right,
                Math.Max(area.Top, area.Bottom - heightX));
            AxisY.Resize(new Rectangle(area.Left, drawRectangle.Top, widthY, drawRectangle.Height), simpleDrawer);
            AxisX.Resize(new Rectangle(drawRectangle.Left, drawRectangle.Bottom, drawRectangle.Width, heightX), simpleDrawer);
            Background.Resize(drawRectangle, simpleDrawer);
            BackgroundMarkLines.Resize(drawRectangle, simpleDrawer);
            DrawArea.Resize(drawRectangle, simpleDrawer);

            if (ViewPort != null)
            {
                // The device port must be the new plot rectangle before the marks are generated
                // from it.
                ViewPort.DevicePort = drawRectangle;
                if (m_settings != null)
                {
                    // Skipped without settings, because the axis fonts come from them; the axes
                    // then keep their earlier marks.
                    ViewPort.GenerateMarks(simpleDrawer, m_settings.AxisX.Text.Font.Font, m_settings.AxisY.Text.Font.Font,
                        AxisX.Unit, AxisY.Unit);
                    AxisX.ArrayMarks = ViewPort.AxisMarkX;
                    AxisY.ArrayMarks = ViewPort.AxisMarkY;
                    AxisX.ArraySignedMarks = ViewPort.SignedAxisMarkX;
                    AxisY.ArraySignedMarks = ViewPort.SignedAxisMarkY;
                }
            }
            // The base runs only after this layout is complete.
            base.ResizeSubArea(simpleDrawer);
        }
    }

    /// <summary>
    /// Draws each point list of the object as a polyline with a symbol at every point.
    /// </summary>
    internal sealed class SimpleXyDrawArea : SingleViewPortGraphArea
    {
        public IFogVisualizableSpecialObject ObjectToVisualize { get; set; }

        public IFOGCrossingSectionSetting ConstructSettings { get; set; }

        /// <summary>
        /// Whether a symbol is drawn at every point.
        /// </summary>
        public bool DrawPoints { get; set; } = true;

        protected override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            // Nothing is drawn without an object, its representation, or the construct settings.
            if (ObjectToVisualize == null || ObjectToVisualize.VisualRepresentation == null || ConstructSettings == null)
                return;
            foreach (IVisualizablePoints points in ObjectToVisualize.VisualRepresentation)
            {
                // Reset for each list, so separate lists are never joined; a list with a single
                // point draws no line.
                Point? previous = null;
                foreach (IPoint2D point in points)
                {
                    Point current = new Point(ViewPort.ConvertToDeviceX(point.X), ViewPort.ConvertToDeviceY(point.Y));
                    if (previous.HasValue)
                        simpleDrawer.DrawLine(previous.Value, current, ConstructSettings.SectionLine);
                    previous = current;
                }
                if (!DrawPoints)
                    continue;
                // The same list is enumerated a second time, so its symbols are drawn on top of
                // its lines.
                foreach (IPoint2D point in points)
                {
                    simpleDrawer.DrawCircle(new Point(ViewPort.ConvertToDeviceX(point.X), ViewPort.ConvertToDeviceY(point.Y)),
                        ConstructSettings.SectionPoint.RadiusSymbol.Value, ConstructSettings.SectionPoint.Area);
                }
            }
        }
    }
}
