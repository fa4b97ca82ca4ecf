using System;
using System.Globalization;

namespace FOG.GraphControls
{
    /// <summary>
    /// Rounding and writing of axis values.
    /// </summary>
    internal static class FormatingString
    {
        /// <summary>
        /// Digits kept after the point, enough for any step the labels use.
        /// </summary>
        private const int MAX_DECIMALS = 10;

        /// <summary>
        /// The multiple of baseValue nearest to value; a base of zero leaves the value as it is.
        /// </summary>
        public static double RoundedValueByBase(double value, double baseValue)
        {
            if (baseValue == 0 || double.IsNaN(baseValue) || double.IsInfinity(baseValue))
                return value;
            return Math.Round(Math.Round(value / baseValue) * baseValue, MAX_DECIMALS);
        }

        /// <summary>
        /// The value without trailing zeros, in the current culture; minus zero is written as 0.
        /// </summary>
        public static string ToString(double value)
        {
            double rounded = Math.Round(value, MAX_DECIMALS);
            if (rounded == 0)
                rounded = 0;
            return rounded.ToString("0.##########", CultureInfo.CurrentCulture);
        }
    }
}
