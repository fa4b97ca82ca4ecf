// Stands in for the ComponentOne chart library (namespace C1.Win.Chart.Interaction: AxisScrollbar).
using System;
using System.Windows.Forms;
using C1.Chart;
using C1.Win.C1Input;

namespace C1.Win.Chart.Interaction
{
    /// <summary>
    /// Range slider placed on the chart along an axis (below for x, left for y) with a step button
    /// at each end; moving it sets the axis' Min and Max and raises ValueChanged.
    /// </summary>
    public class AxisScrollbar : C1RangeSlider
    {
        private readonly Axis _axis;

        public AxisScrollbar(Axis axis)
        {
            _axis = axis;
            bool horizontal = axis.Chart == null || axis == axis.Chart.AxisX;
            Dock = horizontal ? DockStyle.Bottom : DockStyle.Left;
            Height = Width = 20;
            var less = new Button { Text = "<", Dock = horizontal ? DockStyle.Left : DockStyle.Bottom, Width = 16, Height = 16 };
            var more = new Button { Text = ">", Dock = horizontal ? DockStyle.Right : DockStyle.Top, Width = 16, Height = 16 };
            less.Click += (s, e) => Move(-SmallChange);
            more.Click += (s, e) => Move(SmallChange);
            Controls.Add(less);
            Controls.Add(more);
            base.ValueChanged += (s, e) =>
            {
                _axis.Min = LowerValue;
                _axis.Max = UpperValue;
                _axis.Chart?.Invalidate();
            };
            axis.Chart?.Controls.Add(this);
            Visible = false;
        }

        public Axis Axis
        {
            get { return _axis; }
        }

        private void Move(double step)
        {
            LowerValue += step;
            UpperValue += step;
        }
    }
}
