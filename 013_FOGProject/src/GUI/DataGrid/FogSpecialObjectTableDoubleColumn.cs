/*
 * Double column whose parsed values are clamped into the range MinValue to MaxValue. The parser
 * accepts current or invariant culture number text. Both constructors run Initialize, so the
 * limits and parser are set whichever constructor is used.
 */
namespace FOG.Project.GUI.DataGrid
{
    using System;
    using System.Globalization;

    public class FogSpecialObjectTableDoubleColumn : FogSpecialObjectTableColumn<double>
    {
        public FogSpecialObjectTableDoubleColumn()
            : this(string.Empty, string.Empty)
        {
            Initialize();
        }

        public FogSpecialObjectTableDoubleColumn(string name, string caption)
            : base(name, caption)
        {
            Initialize();
        }

        private void Initialize()
        {
            ParseFunction = ParseDoubleValues;
            // The defaults are the int limits, not double limits, so "1e10" parses to 2147483647.
            MinValue = -2147483648;
            MaxValue = 2147483647;
        }

        private double ParseDoubleValues(string cellValue)
        {
            double result = ParseDoubleValuesWithoutLimitation(cellValue);
            // Out-of-range text is clamped rather than rejected, so TryParse still reports
            // success.
            if (result < MinValue)
            {
                result = MinValue;
            }

            if (result > MaxValue)
            {
                result = MaxValue;
            }

            return result;
        }

        private double ParseDoubleValuesWithoutLimitation(string cellValue)
        {
            double result;
            // Float style allows a sign, a decimal point and an exponent but no thousands
            // separators. If the comma is the user's decimal separator, "2.5" fails the first try
            // and parses as 2.5 under invariant rules.
            if (double.TryParse(
                    cellValue, NumberStyles.Float, CultureInfo.CurrentCulture, out result)
                || double.TryParse(
                       cellValue, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }

            throw new ArgumentException();
        }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }
    }
}
