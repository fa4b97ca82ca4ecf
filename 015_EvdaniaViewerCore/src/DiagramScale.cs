using System;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Scale of a diagram: the data range given at the start (ScaleDateTime) and the shown y range
    /// (YMin, YMax). Reset puts the shown ranges on the chart; the x axis shows the data range,
    /// as times (OLE dates) or, for a numeric x axis, as numbers. A missing y bound counts as 0,
    /// a missing upper one as the lower one plus 1.
    /// </summary>
    public class DiagramScale
    {
        private readonly ChartWrapperWithScalingEvents chart;

        public DiagramScale(bool xIstZahl, object xMin, object xMax, double? yMin, double? yMax, ChartWrapperWithScalingEvents chart)
        {
            this.chart = chart;
            XIstZahl = xIstZahl;
            double y0 = yMin ?? 0.0;
            double y1 = yMax ?? y0 + 1.0;
            ScaleDateTime = new ScaleDateTime(new ScaleRange(ToDouble(xMin), ToDouble(xMax)), new ScaleRange(y0, y1));
            YMin = y0;
            YMax = y1;
        }

        private static double ToDouble(object x)
        {
            if (x is DateTime)
                return ((DateTime)x).ToOADate();
            return x == null ? double.NaN : Convert.ToDouble(x);
        }

        public bool XIstZahl { get; private set; }

        public ScaleDateTime ScaleDateTime { get; private set; }

        public double YMin { get; set; }

        public double YMax { get; set; }

        public void Reset()
        {
            chart.AxisXMin = ScaleDateTime.RangeX.MinData;
            chart.AxisXMax = ScaleDateTime.RangeX.MaxData;
            chart.AxisYMin = YMin;
            chart.AxisYMax = YMax;
            chart.Chart.Invalidate();
        }
    }

    /// <summary>Data ranges of a diagram with a time axis.</summary>
    public class ScaleDateTime
    {
        public ScaleDateTime(ScaleRange rangeX, ScaleRange rangeY)
        {
            RangeX = rangeX;
            RangeY = rangeY;
        }

        public ScaleRange RangeX { get; private set; }

        public ScaleRange RangeY { get; private set; }
    }

    /// <summary>Smallest and largest value of the data on one axis.</summary>
    public class ScaleRange
    {
        public ScaleRange(double minData, double maxData)
        {
            MinData = minData;
            MaxData = maxData;
        }

        public double MinData { get; private set; }

        public double MaxData { get; private set; }
    }
}
