/*
 * Defines the editable factor column of the dry weather flow tables. Its parser turns cell text
 * into a double using the current culture first and the invariant culture second.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
    /// <summary>
    /// HE7 dry weather flow factor table column.
    /// </summary>
    internal sealed class He7DryWeatherFlowFactorColumn : He7DryWeatherFlowVariationColumn<double>
    {
        #region Construction and destruction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="caption"></param>
        public He7DryWeatherFlowFactorColumn(string name, string caption) : base(name, caption)
        {
            // Factor is the data source type that SetVariation in the dataset looks for when
            // copying values.
            DataSourceType = He7DryWeatherFlowVariationDataSourceType.Factor;
            ParseFunction = ParsePositiveDoubleValues;
        }
        #endregion
        #region Private methods

        private static double ParsePositiveDoubleValues(string cellValue)
        {
            double parsedValue;
            NumberStyles numberStyles = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite |
                NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent;
            // Accepts surrounding spaces, a decimal point and an exponent, but no sign and no
            // group separators. So "-1" throws and "0" parses. Under a comma-decimal culture,
            // "1,5" gives 1.5 on the first try, while "1.5" fails there and gives 1.5 with the
            // invariant culture.
            if (double.TryParse(cellValue, numberStyles, CultureInfo.CurrentCulture, out parsedValue)
                || double.TryParse(cellValue, numberStyles, CultureInfo.InvariantCulture, out parsedValue))
            {
                return parsedValue;
            }

            // The exception has no message; callers learn only its type.
            throw new ArgumentException();
        }

        #endregion
    }
}
