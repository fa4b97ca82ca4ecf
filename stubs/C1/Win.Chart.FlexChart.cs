// Stands in for the ComponentOne chart control (namespace C1.Win.Chart: FlexChart and its parts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using C1.Chart;

namespace C1.Win.Chart
{
    public enum ChartSmoothingMode { Default, AntiAlias }

    /// <summary>Stroke, fill and text settings of a chart element.</summary>
    public class ChartStyle
    {
        public Color StrokeColor { get; set; } = Color.Empty;

        public Color FillColor { get; set; } = Color.Empty;

        public float StrokeWidth { get; set; } = 1;

        public bool VerticalText { get; set; }

        public Font Font { get; set; }
    }

    public class AnimationOptions
    {
        public AnimationDirection Direction { get; set; }

        public int Duration { get; set; }

        public Easing Easing { get; set; }

        public AnimationType Type { get; set; }
    }

    public class ChartOptions
    {
        public ElementSize ClusterSize { get; set; }
    }

    public class ChartTooltip
    {
        public string Content { get; set; }
    }

    public class DataLabel
    {
        public int Angle { get; set; }

        public bool Border { get; set; }

        public ChartStyle BorderStyle { get; } = new ChartStyle();

        public bool ConnectingLine { get; set; }

        public string Content { get; set; }

        public ContentOptions ContentOptions { get; set; }

        public int MaxAutoLabels { get; set; }

        public int MaxLines { get; set; }

        public int MaxWidth { get; set; }

        public int Offset { get; set; }

        public LabelOverlapping Overlapping { get; set; }

        public LabelOverlappingOptions OverlappingOptions { get; set; }

        public LabelPosition Position { get; set; }

        public ChartStyle Style { get; } = new ChartStyle();
    }

    public class Legend
    {
        public int ItemMaxWidth { get; set; }

        public C1.Chart.Orientation Orientation { get; set; }

        public Position Position { get; set; } = Position.Right;

        public bool Reversed { get; set; }

        public LegendScrollBars ScrollBars { get; set; }

        public TextWrapping TextWrapping { get; set; }

        public string Title { get; set; }
    }

    /// <summary>An axis: its range (Min/Max, null for automatic), title, position and styles.</summary>
    public class Axis
    {
        public bool AxisLine { get; set; } = true;

        public FlexChart Chart { get; set; }

        public object DataSource { get; set; }

        public object Formatter { get; set; }

        public object GroupProvider { get; set; }

        public AxisGroupSeparator GroupSeparator { get; set; }

        public ChartStyle GroupStyle { get; } = new ChartStyle();

        public AxisLabelAlignment GroupTitleAlignment { get; set; }

        public int GroupVisibilityLevel { get; set; }

        /// <summary>
        /// Grid lines are never drawn in this stub, whatever MajorGrid or MinorGrid say; the real
        /// chart draws them with these styles.
        /// </summary>
        public bool MajorGrid { get; set; }

        public ChartStyle MajorGridStyle { get; } = new ChartStyle();

        public ChartStyle MinorGridStyle { get; } = new ChartStyle();

        public TickMark MajorTickMarks { get; set; } = TickMark.Outside;

        public string PlotAreaName { get; set; }

        public Position Position { get; set; }

        public ChartStyle Style { get; } = new ChartStyle();

        public TimeUnits TimeUnit { get; set; }

        public string Title { get; set; }

        public ChartStyle TitleStyle { get; } = new ChartStyle();

        /// <summary>Lower end of the shown range; NaN for the extent of the data.</summary>
        public double Min { get; set; } = double.NaN;

        /// <summary>Upper end of the shown range; NaN for the extent of the data.</summary>
        public double Max { get; set; } = double.NaN;

        /// <summary>Base of a logarithmic scale; NaN for a linear one.</summary>
        public double LogBase { get; set; } = double.NaN;

        /// <summary>
        /// Never read in this stub: only the two ends of each axis range get a label, while the
        /// real chart labels each major unit.
        /// </summary>
        public double MajorUnit { get; set; } = double.NaN;

        public double MinorUnit { get; set; } = double.NaN;

        public TickMark MinorTickMarks { get; set; } = TickMark.None;

        public bool MinorGrid { get; set; }

        public void SetMinorGrid(bool visible)
        {
            MinorGrid = visible;
        }

        public bool Reversed { get; set; }

        public string Format { get; set; }
    }

    /// <summary>A data series: values of Binding over BindingX, taken from its own or the chart's data source.</summary>
    public class Series
    {
        public string Name { get; set; }

        public string Binding { get; set; }

        public string BindingX { get; set; }

        public object DataSource { get; set; }

        public ChartType? ChartType { get; set; }

        public ChartStyle Style { get; } = new ChartStyle();

        public ChartStyle SymbolStyle { get; } = new ChartStyle();

        public int SymbolSize { get; set; } = 5;

        public DataLabel DataLabel { get; set; }

        public int StackingGroup { get; set; }

        public string Tooltip { get; set; }

        public SeriesVisibility Visibility { get; set; } = SeriesVisibility.Visible;

        public Axis AxisX { get; set; }

        public Axis AxisY { get; set; }

        public FlexChart Chart { get; internal set; }

        /// <summary>The series' points in chart units (times as OLE dates); points without a value are left out.</summary>
        /// <summary>Values of the series: dimension 0 the y values, 1 the x values; null without data.</summary>
        public double[] GetValues(int dimension)
        {
            var points = GetPoints();
            if (points.Count == 0)
            {
                return null;
            }
            return points.Select(p => (double)(dimension == 1 ? p.X : p.Y)).ToArray();
        }

        public List<PointF> GetPoints()
        {
            var points = new List<PointF>();
            object source = DataSource ?? Chart?.DataSource;
            string bx = BindingX ?? Chart?.BindingX;
            string by = Binding ?? Chart?.Binding;
            if (!(source is IEnumerable || source is IListSource) || string.IsNullOrEmpty(by))
            {
                return points;
            }
            int i = 0;
            foreach (object item in FlexChart.Items(source))
            {
                double? x = string.IsNullOrEmpty(bx) ? i : FlexChart.ToDouble(FlexChart.Value(item, bx));
                double? y = FlexChart.ToDouble(FlexChart.Value(item, by));
                if (x.HasValue && y.HasValue)
                {
                    points.Add(new PointF((float)x.Value, (float)y.Value));
                }
                i++;
            }
            return points;
        }
    }

    /// <summary>A chart title: text, style and alignment.</summary>
    public class Title
    {
        public string Content { get; set; }

        public ChartStyle Style { get; } = new ChartStyle();

        public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Center;
    }

    /// <summary>Result of FlexChart.HitTest.</summary>
    public class HitTestInfo
    {
        public object X { get; set; }

        public object Y { get; set; }

        public Series Series { get; set; }

        public int PointIndex { get; set; }

        public double Distance { get; set; }
    }

    public enum SeriesVisibility { Visible, Plot, Legend, Hidden }

    public class SeriesCollection : Collection<Series>
    {
        private readonly FlexChart _chart;

        internal SeriesCollection(FlexChart chart)
        {
            _chart = chart;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Chart = _chart;
            base.InsertItem(index, item);
            _chart.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _chart.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _chart.Invalidate();
        }
    }

    /// <summary>
    /// Chart control: draws its series as lines (steps, bars or symbols by ChartType) in the plot
    /// area spanned by the axes' ranges, with axis titles and a legend of the series names.
    /// </summary>
    public class FlexChart : Control, ISupportInitialize
    {
        public FlexChart()
        {
            Series = new SeriesCollection(this);
            AxisX = new Axis { Chart = this, Position = Position.Bottom };
            AxisY = new Axis { Chart = this, Position = Position.Left };
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public SeriesCollection Series { get; private set; }

        public Axis AxisX { get; private set; }

        public Axis AxisY { get; private set; }

        public ChartType ChartType { get; set; } = ChartType.Column;

        private object _dataSource;

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; Invalidate(); }
        }

        public string Binding { get; set; }

        public string BindingX { get; set; }

        /// <summary>
        /// Content is stored but no tooltip is ever shown here; the real chart shows it when the
        /// pointer is over a data point.
        /// </summary>
        public ChartTooltip ToolTip { get; } = new ChartTooltip();

        /// <summary>
        /// No data labels are drawn in this stub; the real chart draws them beside the points.
        /// </summary>
        public DataLabel DataLabel { get; } = new DataLabel();

        public Legend Legend { get; } = new Legend();

        public ChartOptions Options { get; } = new ChartOptions();

        public Padding PlotMargin { get; set; }

        public ChartStyle PlotStyle { get; } = new ChartStyle();

        public ChartStyle SelectionStyle { get; } = new ChartStyle();

        public Series SelectedSeries { get; set; }

        /// <summary>
        /// Clicking selects nothing here; the real chart sets SelectedSeries on a click when
        /// SelectionMode allows it and draws that series with SelectionStyle.
        /// </summary>
        public ChartSelectionMode SelectionMode { get; set; }

        public ChartSmoothingMode SmoothingMode { get; set; }

        /// <summary>
        /// Animation settings are never read; this stub draws at once without animating, unlike the
        /// real chart.
        /// </summary>
        public AnimationOptions AnimationLoad { get; } = new AnimationOptions();

        public AnimationOptions AnimationUpdate { get; } = new AnimationOptions();

        public AnimationSettings AnimationSettings { get; set; }

        public Title Header { get; } = new Title();

        /// <summary>Raised after each drawing of the chart.</summary>
        public event EventHandler Rendering;

        /// <summary>What lies at a control pixel: the chart units there and the nearest point of a series.</summary>
        public HitTestInfo HitTest(Point point)
        {
            PointF data = PointToData(point);
            var info = new HitTestInfo { Y = (double)data.Y, X = AxisX.TimeUnit == TimeUnits.Day && data.X > 10000 && data.X < 2958465 ? (object)DateTime.FromOADate(data.X) : (double)data.X, Distance = double.MaxValue, PointIndex = -1 };
            foreach (Series s in Series)
            {
                var pts = s.GetPoints();
                for (int i = 0; i < pts.Count; i++)
                {
                    PointF p = DataToPoint(pts[i], s.AxisX ?? AxisX, s.AxisY ?? AxisY);
                    double d = Math.Sqrt((p.X - point.X) * (p.X - point.X) + (p.Y - point.Y) * (p.Y - point.Y));
                    if (d < info.Distance)
                    {
                        info.Distance = d;
                        info.Series = s;
                        info.PointIndex = i;
                    }
                }
            }
            return info;
        }

        /// <summary>Saves a picture of the chart in the given size.</summary>
        public void SaveImage(System.IO.Stream stream, ImageFormat format, int width, int height)
        {
            using (var bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height)))
            {
                DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                bitmap.Save(stream, format == ImageFormat.Jpg ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        /// <summary>Reads the data source again and redraws.</summary>
        public void Rebind()
        {
            Invalidate();
        }

        /// <summary>The plot area in control pixels.</summary>
        public Rectangle PlotRect
        {
            get
            {
                // Fixed margins and a fixed 120-pixel legend width here; the real chart sizes the
                // plot area from its measured labels, titles and legend.
                int legend = Legend.Position == Position.None || Series.All(s => string.IsNullOrEmpty(s.Name)) ? 0 : 120;
                return new Rectangle(50 + PlotMargin.Left, 20 + PlotMargin.Top,
                    Math.Max(1, Width - 70 - legend - PlotMargin.Horizontal), Math.Max(1, Height - 60 - PlotMargin.Vertical));
            }
        }

        /// <summary>The range shown on an axis: its Min/Max, else the extent of the visible data.</summary>
        public void GetRange(Axis axis, out double min, out double max)
        {
            bool isX = axis == AxisX;
            var values = Series.Where(s => s.Visibility != SeriesVisibility.Hidden && s.Visibility != SeriesVisibility.Legend)
                .Where(s => isX ? (s.AxisX ?? AxisX) == axis : (s.AxisY ?? AxisY) == axis)
                .SelectMany(s => s.GetPoints()).Select(p => (double)(isX ? p.X : p.Y)).ToList();
            min = !double.IsNaN(axis.Min) ? axis.Min : (values.Count > 0 ? values.Min() : 0);
            max = !double.IsNaN(axis.Max) ? axis.Max : (values.Count > 0 ? values.Max() : 1);
            if (max <= min)
            {
                max = min + 1;
            }
        }

        /// <summary>Control pixel of a point in chart units.</summary>
        public PointF DataToPoint(PointF data)
        {
            return DataToPoint(data, AxisX, AxisY);
        }

        public PointF DataToPoint(PointF data, Axis axisX, Axis axisY)
        {
            Rectangle r = PlotRect;
            GetRange(axisX, out double x0, out double x1);
            GetRange(axisY, out double y0, out double y1);
            // The mapping is always linear in this stub: LogBase is not read, though the real
            // chart plots on a logarithmic scale when it is set.
            double fx = (data.X - x0) / (x1 - x0);
            double fy = (data.Y - y0) / (y1 - y0);
            if (axisX.Reversed) fx = 1 - fx;
            if (axisY.Reversed) fy = 1 - fy;
            return new PointF((float)(r.Left + fx * r.Width), (float)(r.Bottom - fy * r.Height));
        }

        /// <summary>Chart units of a control pixel.</summary>
        public PointF PointToData(Point point)
        {
            Rectangle r = PlotRect;
            GetRange(AxisX, out double x0, out double x1);
            GetRange(AxisY, out double y0, out double y1);
            double fx = (point.X - r.Left) / (double)r.Width;
            double fy = (r.Bottom - point.Y) / (double)r.Height;
            if (AxisX.Reversed) fx = 1 - fx;
            if (AxisY.Reversed) fy = 1 - fy;
            return new PointF((float)(x0 + fx * (x1 - x0)), (float)(y0 + fy * (y1 - y0)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode == ChartSmoothingMode.AntiAlias ? System.Drawing.Drawing2D.SmoothingMode.AntiAlias : System.Drawing.Drawing2D.SmoothingMode.Default;
            Rectangle r = PlotRect;
            using (var axisPen = new Pen(Color.Black))
            {
                g.DrawRectangle(axisPen, r);
            }
            if (!string.IsNullOrEmpty(AxisX.Title))
            {
                g.DrawString(AxisX.Title, Font, Brushes.Black, r.Left + r.Width / 2f, r.Bottom + 22, new StringFormat { Alignment = StringAlignment.Center });
            }
            if (!string.IsNullOrEmpty(AxisY.Title))
            {
                g.DrawString(AxisY.Title, Font, Brushes.Black, 2, 2);
            }
            GetRange(AxisX, out double x0, out double x1);
            GetRange(AxisY, out double y0, out double y1);
            g.DrawString(Label(x0), Font, Brushes.Black, r.Left, r.Bottom + 4);
            g.DrawString(Label(x1), Font, Brushes.Black, r.Right - 60, r.Bottom + 4);
            g.DrawString(Label(y0), Font, Brushes.Black, 2, r.Bottom - 12);
            g.DrawString(Label(y1), Font, Brushes.Black, 2, r.Top);

            Color[] palette = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.DarkViolet, Color.Goldenrod, Color.Teal };
            int n = 0;
            int legendY = r.Top;
            g.SetClip(r);
            foreach (Series s in Series.Where(x => x.Visibility != SeriesVisibility.Hidden))
            {
                Color color = s.Style.StrokeColor.IsEmpty ? palette[n++ % palette.Length] : s.Style.StrokeColor;
                var pts = s.GetPoints().Select(p => DataToPoint(p, s.AxisX ?? AxisX, s.AxisY ?? AxisY)).ToArray();
                ChartType type = s.ChartType ?? ChartType;
                using (var pen = new Pen(color, Math.Max(1f, s.Style.StrokeWidth)))
                {
                    if (type == ChartType.Step || type == ChartType.StepSymbols || type == ChartType.StepBar || type == ChartType.StepArea)
                    {
                        pts = Steps(pts);
                    }
                    // Spline types are drawn as straight segments and area types are left unfilled
                    // in this stub; the real chart draws curves and fills areas.
                    if (pts.Length > 1 && type != ChartType.Scatter && type != ChartType.Column && type != ChartType.Bar)
                    {
                        g.DrawLines(pen, pts);
                    }
                    if (type == ChartType.Scatter || type == ChartType.LineSymbols || type == ChartType.StepSymbols || type == ChartType.SplineSymbols)
                    {
                        float size = Math.Max(2, s.SymbolSize);
                        foreach (var p in pts)
                        {
                            g.DrawEllipse(pen, p.X - size / 2, p.Y - size / 2, size, size);
                        }
                    }
                    // Columns and bars are single lines from the zero line, or the nearest range
                    // end, to each point here; the real chart draws filled rectangles, and for Bar
                    // lays them horizontally with the axes swapped.
                    if (type == ChartType.Column || type == ChartType.Bar)
                    {
                        float baseY = DataToPoint(new PointF(0, (float)Math.Max(y0, Math.Min(0, y1)))).Y;
                        foreach (var p in pts)
                        {
                            g.DrawLine(pen, p.X, baseY, p.X, p.Y);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(s.Name) && Legend.Position != Position.None)
                {
                    g.ResetClip();
                    using (var brush = new SolidBrush(color))
                    {
                        g.FillRectangle(brush, r.Right + 8, legendY + 4, 10, 6);
                    }
                    g.DrawString(s.Name, Font, Brushes.Black, r.Right + 22, legendY);
                    legendY += Font.Height + 2;
                    g.SetClip(r);
                }
            }
            g.ResetClip();
            if (!string.IsNullOrEmpty(Header.Content))
            {
                g.DrawString(Header.Content, Font, Brushes.Black, r.Left + r.Width / 2f, 2, new StringFormat { Alignment = StringAlignment.Center });
            }
            Rendering?.Invoke(this, EventArgs.Empty);
        }

        private static PointF[] Steps(PointF[] pts)
        {
            var result = new List<PointF>();
            for (int i = 0; i < pts.Length; i++)
            {
                if (i > 0)
                {
                    result.Add(new PointF(pts[i].X, pts[i - 1].Y));
                }
                result.Add(pts[i]);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Axis Format is not applied in this stub, unlike the real chart, which formats axis
        /// labels with it; here a value is shown as a date only when AxisX counts in days and the
        /// value lies within fixed bounds, even for y-axis labels.
        /// </summary>
        private string Label(double value)
        {
            bool dates = AxisX.TimeUnit == TimeUnits.Day && value > 10000 && value < 2958465;
            return dates ? DateTime.FromOADate(value).ToString("g", CultureInfo.CurrentCulture) : value.ToString("G4", CultureInfo.CurrentCulture);
        }

        internal static IEnumerable Items(object source)
        {
            if (source is IListSource listSource)
            {
                return listSource.GetList();
            }
            return (IEnumerable)source;
        }

        internal static object Value(object item, string member)
        {
            if (item is System.Data.DataRowView view)
            {
                return view.Row.Table.Columns.Contains(member) ? view[member] : null;
            }
            if (item is System.Data.DataRow row)
            {
                return row.Table.Columns.Contains(member) ? row[member] : null;
            }
            PropertyDescriptor p = TypeDescriptor.GetProperties(item)[member];
            return p == null ? null : p.GetValue(item);
        }

        internal static double? ToDouble(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return null;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToOADate();
            }
            try
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return null;
            }
            catch (InvalidCastException)
            {
                return null;
            }
        }
    }
}
