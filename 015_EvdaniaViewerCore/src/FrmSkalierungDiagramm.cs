/*
 * Builds its dialog in code, with two number boxes for the y bounds. Setting Skalierung copies a
 * scale's y range into the boxes. Pressing OK runs Uebernehmen, which writes the range back into
 * that scale and resets the chart from it, or, with no scale, sets the chart's y axis directly.
 */
using System;
using System.Windows.Forms;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Lets the user set the shown y range of a diagram; OK takes the values into the scale and
    /// puts them on the chart.
    /// </summary>
    public class FrmSkalierungDiagramm : Form
    {
        private readonly ChartWrapperWithScalingEvents chart;
        /// <summary>
        /// Limits span the whole decimal range, so any decimal fits, shown with three decimal
        /// places.
        /// </summary>
        private readonly NumericUpDown yMin = new NumericUpDown { DecimalPlaces = 3, Minimum = decimal.MinValue, Maximum = decimal.MaxValue, Left = 80, Top = 10, Width = 120 };
        private readonly NumericUpDown yMax = new NumericUpDown { DecimalPlaces = 3, Minimum = decimal.MinValue, Maximum = decimal.MaxValue, Left = 80, Top = 40, Width = 120 };
        private DiagramScale skalierung;

        public FrmSkalierungDiagramm(ChartWrapperWithScalingEvents chart)
        {
            this.chart = chart;
            Text = "Skalierung";
            ClientSize = new System.Drawing.Size(220, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 40, Top = 75 };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Left = 125, Top = 75 };
            // The OK button's DialogResult would close the form after this click; Uebernehmen sets
            // it back to None on a refused range, which keeps the form open.
            ok.Click += (s, e) => Uebernehmen();
            Controls.AddRange(new Control[] { new Label { Text = "Y min", Left = 10, Top = 12 }, yMin, new Label { Text = "Y max", Left = 10, Top = 42 }, yMax, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public DiagramScale Skalierung
        {
            get { return skalierung; }
            set
            {
                skalierung = value;
                if (skalierung != null)
                {
                    // Only copies the values; the boxes stay unbound to the scale until OK.
                    YMin = skalierung.YMin;
                    YMax = skalierung.YMax;
                }
            }
        }

        public double YMin
        {
            get { return (double)yMin.Value; }
            // The cast to decimal throws an OverflowException for NaN, infinities or values beyond
            // decimal's range.
            set { yMin.Value = (decimal)value; }
        }

        public double YMax
        {
            get { return (double)yMax.Value; }
            set { yMax.Value = (decimal)value; }
        }

        /// <summary>Takes the entered range; a maximum not above the minimum is refused.</summary>
        public bool Uebernehmen()
        {
            // Equal bounds are refused as well, e.g. 5 and 5, just like a maximum of 2 under a
            // minimum of 3.
            if (YMax <= YMin)
            {
                DialogResult = DialogResult.None;
                return false;
            }
            if (skalierung != null)
            {
                skalierung.YMin = YMin;
                skalierung.YMax = YMax;
                // Reset also puts the x axis back to the scale's data range, not only the new y
                // values.
                skalierung.Reset();
            }
            else
            {
                // Without a scale, only the y axis changes and nothing is stored.
                chart.AxisYMin = YMin;
                chart.AxisYMax = YMax;
            }
            return true;
        }
    }
}
