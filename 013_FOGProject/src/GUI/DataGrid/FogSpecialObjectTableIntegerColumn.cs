/*
 * Integer column whose parsed values are clamped into the range MinValue to MaxValue, which by
 * default span all of int. The parser accepts current or invariant culture integer text.
 */
namespace FOG.Project.GUI.DataGrid
{
    using System;
    using System.Globalization;

    public class FogSpecialObjectTableIntegerColumn : FogSpecialObjectTableColumn<int>
    {
        public FogSpecialObjectTableIntegerColumn()
            : this(string.Empty, string.Empty)
        {
            Initialize();
        }

        public FogSpecialObjectTableIntegerColumn(string name, string caption)
            : base(name, caption)
        {
            Initialize();
        }

        private void Initialize()
        {
            ParseFunction = ParseIntegerValues;
            // The full int range means no clamping happens until a caller narrows the limits
            // through the setters.
            MinValue = int.MinValue;
            MaxValue = int.MaxValue;
        }

        private int ParseIntegerValues(string cellValue)
        {
            int result = ParseIntegerValuesWithoutLimitation(cellValue);
            // With MinValue 0 and MaxValue 10, "15" becomes 10 and "-3" becomes 0.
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

        private int ParseIntegerValuesWithoutLimitation(string cellValue)
        {
            int result;
            // Integer style allows only whitespace and a leading sign, so "1,000" and "2.5" fail
            // both tries. Text beyond the int range also fails here instead of being clamped.
            if (int.TryParse(
                    cellValue, NumberStyles.Integer, CultureInfo.CurrentCulture, out result)
                || int.TryParse(
                       cellValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }

            throw new ArgumentException();
        }

        public int MinValue { get; set; }

        public int MaxValue { get; set; }
    }
}
