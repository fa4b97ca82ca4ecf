// Stands in for the ComponentOne classic chart control (namespace C1.Win.C1Chart).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1Chart
{
    /// <summary>Number format of axis annotations.</summary>
    public enum FormatEnum
    {
        NumericGeneral = 0,
        DateTime
    }

    /// <summary>Dash pattern of a series line.</summary>
    public enum LinePatternEnum
    {
        Solid = 0,
        Dash,
        Dot
    }

    /// <summary>
    /// A chart of bar series: each group's series are drawn as bars between the axis limits (or
    /// the data's limits where an axis is automatic).
    /// </summary>
    public class C1Chart : Control, ISupportInitialize
    {
        public C1Chart()
        {
            ChartArea = new ChartArea();
            ChartGroups = new ChartGroupsCollection();
            ChartGroups.Add(new ChartGroup());
            ChartGroups.Add(new ChartGroup());
            DoubleBuffered = true;
        }

        public ChartArea ChartArea { get; private set; }

        public ChartGroupsCollection ChartGroups { get; private set; }

        /// <summary>Whether the print dialog is offered when printing.</summary>
        public bool PrintDialogUsage { get; set; }

        /// <summary>The designer's saved settings; the stand-in keeps the text.</summary>
        public string PropBag { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var series = ChartGroups.SelectMany(g => g.ChartData.SeriesList).Where(s => s.PointData.Length > 0).ToList();
            if (series.Count == 0)
            {
                return;
            }
            var xs = series.SelectMany(s => s.Points().Select(p => p.X)).ToList();
            var ys = series.SelectMany(s => s.Points().Select(p => p.Y)).ToList();
            double xMin = ChartArea.AxisX.LimitMin(xs.Min()), xMax = ChartArea.AxisX.LimitMax(xs.Max());
            double yMin = ChartArea.AxisY.LimitMin(Math.Min(0.0, ys.Min())), yMax = ChartArea.AxisY.LimitMax(ys.Max());
            if (xMax <= xMin || yMax <= yMin)
            {
                return;
            }
            Rectangle area = ClientRectangle;
            area.Inflate(-10, -10);
            foreach (ChartDataSeries s in series)
            {
                var points = s.Points().ToList();
                float width = Math.Max(1f, area.Width / (float)Math.Max(1, points.Count) * s.Group.Bar.ClusterWidth / 100f);
                using (var brush = new SolidBrush(s.LineStyle.Color))
                {
                    foreach (PointF p in points)
                    {
                        float x = area.Left + (float)((p.X - xMin) / (xMax - xMin) * area.Width);
                        float top = area.Bottom - (float)((p.Y - yMin) / (yMax - yMin) * area.Height);
                        float zero = area.Bottom - (float)((0.0 - yMin) / (yMax - yMin) * area.Height);
                        e.Graphics.FillRectangle(brush, x - width / 2f, Math.Min(top, zero), width, Math.Abs(zero - top));
                    }
                }
            }
        }
    }

    /// <summary>The plot area with its axes.</summary>
    public class ChartArea
    {
        public Axis AxisX { get; } = new Axis();

        public Axis AxisY { get; } = new Axis();
    }

    /// <summary>An axis: fixed limits unless AutoMin/AutoMax let the data set them.</summary>
    public class Axis
    {
        private double _min;
        private double _max;

        public bool AutoMin { get; set; } = true;

        public bool AutoMax { get; set; } = true;

        public double Min
        {
            get { return _min; }
            set { _min = value; }
        }

        public double Max
        {
            get { return _max; }
            set { _max = value; }
        }

        public FormatEnum AnnoFormat { get; set; }

        /// <summary>Sets both limits; numbers and dates (as OLE dates) are taken, null leaves a limit automatic.</summary>
        public void SetMinMax(object min, object max)
        {
            AutoMin = min == null;
            AutoMax = max == null;
            if (min != null)
            {
                _min = ToDouble(min);
            }
            if (max != null)
            {
                _max = ToDouble(max);
            }
        }

        internal double LimitMin(double data)
        {
            return AutoMin ? data : _min;
        }

        internal double LimitMax(double data)
        {
            return AutoMax ? data : _max;
        }

        internal static double ToDouble(object value)
        {
            return value is DateTime ? ((DateTime)value).ToOADate() : Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>The chart groups of a chart.</summary>
    public class ChartGroupsCollection : List<ChartGroup>
    {
    }

    /// <summary>A group of series drawn the same way.</summary>
    public class ChartGroup
    {
        public ChartGroup()
        {
            ChartData = new ChartData(this);
        }

        public ChartData ChartData { get; private set; }

        public BarStyle Bar { get; } = new BarStyle();
    }

    /// <summary>How a group's bars are drawn.</summary>
    public class BarStyle
    {
        /// <summary>Width of a bar in percent of its slot.</summary>
        public int ClusterWidth { get; set; } = 50;
    }

    /// <summary>The data of a group.</summary>
    public class ChartData
    {
        public ChartData(ChartGroup group)
        {
            SeriesList = new ChartDataSeriesCollection(group);
        }

        public ChartDataSeriesCollection SeriesList { get; private set; }
    }

    /// <summary>The series of a group.</summary>
    public class ChartDataSeriesCollection : List<ChartDataSeries>
    {
        private readonly ChartGroup _group;

        public ChartDataSeriesCollection(ChartGroup group)
        {
            _group = group;
        }

        public ChartDataSeries AddNewSeries()
        {
            var series = new ChartDataSeries(_group);
            Add(series);
            return series;
        }
    }

    /// <summary>One series: its X and Y values and its line style.</summary>
    public class ChartDataSeries
    {
        public ChartDataSeries(ChartGroup group)
        {
            Group = group;
            PointData = new PointDataInfo(this);
        }

        public ChartGroup Group { get; private set; }

        public ChartLineStyle LineStyle { get; } = new ChartLineStyle();

        public ChartDataArray X { get; } = new ChartDataArray();

        public ChartDataArray Y { get; } = new ChartDataArray();

        public PointDataInfo PointData { get; private set; }

        internal IEnumerable<PointF> Points()
        {
            for (int i = 0; i < PointData.Length; i++)
            {
                object x = X[i], y = Y[i];
                if (x != null && y != null)
                {
                    yield return new PointF((float)Axis.ToDouble(x), (float)Axis.ToDouble(y));
                }
            }
        }
    }

    /// <summary>The number of points of a series; setting it resizes the value arrays.</summary>
    public class PointDataInfo
    {
        private readonly ChartDataSeries _series;
        private int _length;

        internal PointDataInfo(ChartDataSeries series)
        {
            _series = series;
        }

        public int Length
        {
            get { return _length; }
            set
            {
                _length = value;
                _series.X.Resize(value);
                _series.Y.Resize(value);
            }
        }
    }

    /// <summary>The values of one coordinate of a series.</summary>
    public class ChartDataArray
    {
        private object[] _values = new object[0];

        public Type DataType { get; set; } = typeof(double);

        public object this[int index]
        {
            get { return _values[index]; }
            set { _values[index] = value; }
        }

        internal void Resize(int length)
        {
            Array.Resize(ref _values, length);
        }
    }

    /// <summary>The line of a series.</summary>
    public class ChartLineStyle
    {
        public Color Color { get; set; } = Color.Black;

        public int Thickness { get; set; } = 1;

        public LinePatternEnum Pattern { get; set; }

        public LineJoin LineJoin { get; set; }

        public float MiterLimit { get; set; } = 10f;
    }
}
