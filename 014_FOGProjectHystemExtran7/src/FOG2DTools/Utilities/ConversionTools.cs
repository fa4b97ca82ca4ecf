using System;
using System.Globalization;

namespace FOG.Project.HystemExtran7.FOG2DTools.Utilities
{
    internal static class ConversionTools
    {
        /// <summary>
        /// Tries to convert a string to a specific data type.
        /// Returns an empty nullable if the type cannot be converted.
        /// </summary>
        /// <typeparam name="T">The type to convert the string to.></typeparam>
        /// <param name="valueAsString">The string.</param>
        /// <returns>The value as specific datat type.</returns>
        static public T? ConvertStringToNullable<T>(string valueAsString) where T : struct
        {
            T value;
            // Null and empty strings yield null without attempting a conversion.
            if (string.IsNullOrEmpty(valueAsString)) return null;
            try
            {
                // Convert.ChangeType uses the current culture, so "1,5" and "1.5" may parse
                // differently on different machines.
                value = (T)Convert.ChangeType(valueAsString, typeof(T));
            }
            catch
            {
                return null;
            }
            return value;
        }

        /// <summary>
        /// Formats a double value to parse it into an XML document.
        /// </summary>
        /// <param name="d">The value to be formatted.</param>
        /// <param name="n">The number of decimals.</param>
        /// <returns>The value as formatted string.</returns>
        static public string FormatDouble(double d, uint n)
        {
            // For n = 2 the pattern becomes "0.00", so 3.14159 is written as "3.14"; for n = 0 it
            // is "0" and the value is rounded to an integer.
            var numberFormat = "0";
            if (n > 0) numberFormat += ".";
            for (int i = 0; i < n; i++) { numberFormat += "0";}
            // A fixed English culture keeps the decimal point a '.' regardless of the user's
            // regional settings.
            return d.ToString(numberFormat, CultureInfo.CreateSpecificCulture("en"));
        }
    }
}
