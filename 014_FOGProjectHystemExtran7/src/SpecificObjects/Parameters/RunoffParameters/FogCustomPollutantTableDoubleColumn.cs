/*
 * Table column of nullable doubles whose parse function turns cell text into a number using the
 * current culture, falling back to the column's default when the text is null or not a number.
 */
using System.Globalization;
using FOG.Project.SpecificObjects;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters
{
    internal class FogCustomPollutantTableDoubleColumn
        : FogSpecialObjectTableColumnWithDefault<double?>
    {
        public FogCustomPollutantTableDoubleColumn(string name, string caption, double? defaultValue)
            : base(name, caption, defaultValue)
        {
            ParseFunction = ParseDoubleValue;
        }

        protected double? ParseDoubleValue(string cellValue)
        {
            // NumberStyles.Float accepts a sign, a decimal point and an exponent but no thousands
            // separators: "1.5e3" gives 1500 where '.' is the decimal separator, while "1,000" or
            // "abc" yields DefaultValue.
            if (cellValue != null && double.TryParse(cellValue,
                    NumberStyles.Float, CultureInfo.CurrentCulture, out double num))
            {
                return num;
            }
            return DefaultValue;
        }
    }
}
