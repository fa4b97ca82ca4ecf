/*
 * Wraps a FlexChart so that setting either x bound raises its own event, but only when the value
 * really changes. The y bounds pass straight through to the chart without events.
 */
using System;
using C1.Win.Chart;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Sets the axis ranges of a chart and reports each change of the x range, so that cursors and
    /// scrollbars can follow.
    /// </summary>
    public class ChartWrapperWithScalingEvents
    {
        public ChartWrapperWithScalingEvents(FlexChart chart)
        {
            Chart = chart;
        }

        public FlexChart Chart { get; private set; }

        public event EventHandler AxisXMinChanged;

        public event EventHandler AxisXMaxChanged;

        public double AxisXMin
        {
            get { return Chart.AxisX.Min; }
            set
            {
                // Comparing first means an unchanged value raises nothing: setting 5 when Min is
                // already 5 leaves the chart and listeners untouched.
                if (!Equals(Chart.AxisX.Min, value))
                {
                    Chart.AxisX.Min = value;
                    // Raised after the chart holds the new value, so a handler that reads AxisXMin
                    // sees it.
                    AxisXMinChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public double AxisXMax
        {
            get { return Chart.AxisX.Max; }
            set
            {
                if (!Equals(Chart.AxisX.Max, value))
                {
                    Chart.AxisX.Max = value;
                    AxisXMaxChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public double AxisYMin
        {
            get { return Chart.AxisY.Min; }
            // No change check or event here: only x changes are reported.
            set { Chart.AxisY.Min = value; }
        }

        public double AxisYMax
        {
            get { return Chart.AxisY.Max; }
            set { Chart.AxisY.Max = value; }
        }
    }
}
