// Stands in for the ComponentOne input controls (namespace C1.Win.C1Input).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    /// <summary>
    /// Slider with a lower and an upper thumb between Minimum and Maximum; ValueChanged follows every
    /// change of either value. A click moves the nearer thumb.
    /// </summary>
    public class C1RangeSlider : Control
    {
        private double _lower;
        private double _upper = 100;

        public C1RangeSlider()
        {
            DoubleBuffered = true;
        }

        public event EventHandler ValueChanged;

        public double Minimum { get; set; }

        public double Maximum { get; set; } = 100;

        public double LargeChange { get; set; } = 5;

        public double SmallChange { get; set; } = 1;

        public double LowerValue
        {
            get { return _lower; }
            set
            {
                if (_lower != value)
                {
                    _lower = value;
                    Invalidate();
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public double UpperValue
        {
            get { return _upper; }
            set
            {
                if (_upper != value)
                {
                    _upper = value;
                    Invalidate();
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private float ToX(double value)
        {
            double span = Maximum - Minimum;
            double f = span > 0 && !double.IsInfinity(span) ? (value - Minimum) / span : 0;
            return (float)(6 + Math.Max(0, Math.Min(1, f)) * Math.Max(1, Width - 12));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float y = Height / 2f;
            e.Graphics.DrawLine(Pens.Gray, 6, y, Width - 6, y);
            float a = ToX(LowerValue), b = ToX(UpperValue);
            e.Graphics.FillRectangle(Enabled ? Brushes.SteelBlue : Brushes.LightGray, a, y - 2, Math.Max(1, b - a), 4);
            e.Graphics.FillRectangle(Brushes.DimGray, a - 3, y - 7, 6, 14);
            e.Graphics.FillRectangle(Brushes.DimGray, b - 3, y - 7, 6, 14);
        }

        /// <summary>
        /// Only a click moves a thumb in this stub, to the clicked value clamped between Minimum
        /// and the other thumb; the library's slider also lets a thumb be dragged.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            double value = Minimum + (e.X - 6) / (double)Math.Max(1, Width - 12) * (Maximum - Minimum);
            value = Math.Max(Minimum, Math.Min(Maximum, value));
            if (Math.Abs(e.X - ToX(LowerValue)) <= Math.Abs(e.X - ToX(UpperValue)))
            {
                LowerValue = Math.Min(value, UpperValue);
            }
            else
            {
                UpperValue = Math.Max(value, LowerValue);
            }
        }
    }

    public class DateEditCalendar
    {
        public int DayNameLength { get; set; }
    }

    /// <summary>Date field: Value is a DateTime or null (empty field); typed text is read in the current culture.</summary>
    public class C1DateEdit : TextBox, ISupportInitialize
    {
        private object _value;

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Text = value is DateTime ? ((DateTime)value).ToString("g", CultureInfo.CurrentCulture) : string.Empty;
            }
        }

        public bool AllowSpinLoop { get; set; }

        public DateEditCalendar Calendar { get; } = new DateEditCalendar();

        public Padding ImagePadding { get; set; }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            _value = DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime parsed) ? (object)parsed : null;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
