// Stands in for the maker's library Evdania.Gui.Controls (class Evdania.Gui.Controls.C1Extensions.FlexChartZoomHelper).
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.Chart;

namespace Evdania.Gui.Controls.C1Extensions
{
    /// <summary>
    /// Zoom for a chart: a drag with the left mouse button zooms to the dragged rectangle;
    /// SetFullExtend records the current range as the full extent, ZoomToFullExtent returns to it.
    /// </summary>
    public class FlexChartZoomHelper
    {
        private readonly FlexChart _chart;
        private double _xMin = double.NaN, _xMax = double.NaN, _yMin = double.NaN, _yMax = double.NaN;
        private Point? _start;

        public FlexChartZoomHelper(FlexChart chart)
        {
            _chart = chart;
            _chart.MouseDown += (s, e) => { if (e.Button == MouseButtons.Left) _start = e.Location; };
            _chart.MouseUp += (s, e) =>
            {
                if (_start.HasValue && Math.Abs(e.X - _start.Value.X) > 4 && Math.Abs(e.Y - _start.Value.Y) > 4)
                {
                    PointF a = _chart.PointToData(_start.Value), b = _chart.PointToData(e.Location);
                    ZoomTo(Math.Min(a.X, b.X), Math.Max(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.Y, b.Y));
                }
                _start = null;
            };
        }

        public void SetFullExtend()
        {
            _xMin = _chart.AxisX.Min;
            _xMax = _chart.AxisX.Max;
            _yMin = _chart.AxisY.Min;
            _yMax = _chart.AxisY.Max;
        }

        public void ZoomToFullExtent()
        {
            ZoomTo(_xMin, _xMax, _yMin, _yMax);
        }

        public void ZoomTo(double xMin, double xMax, double yMin, double yMax)
        {
            _chart.AxisX.Min = xMin;
            _chart.AxisX.Max = xMax;
            _chart.AxisY.Min = yMin;
            _chart.AxisY.Max = yMax;
            _chart.Invalidate();
        }
    }
}
