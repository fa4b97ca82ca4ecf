/*
 * Describes one typed table column: name, caption, units, read-only flag, value type and format,
 * plus the step that turns cell text into a TValue. TryParse hands the text to ParseFunction and
 * treats any exception it throws as a failed parse. For that reason the shared Parse*Values
 * helpers signal bad input by throwing ArgumentException. Subclasses assign one of these helpers,
 * or their own, as ParseFunction in their constructors.
 */
namespace FOG.Project.GUI.DataGrid
{
    using System;
    using System.Globalization;
    using global::FOG.Common.Properties;
    using global::FOG.Interfaces;

    public class FogSpecialObjectTableColumn<TValue> : IFogSpecialObjectTableColumn
    {
        public FogSpecialObjectTableColumn(string name, string caption)
        {
            Name = name;
            Caption = caption;
            // Every column starts with the same resource unit string; callers replace it through
            // the setter.
            Units = Resources.UNIT_M;
            ValueType = typeof(TValue);
        }

        public string Name { get; }

        public string Caption { get; }

        public string Units { get; set; }

        public bool IsReadOnly { get; set; }

        public Type ValueType { get; }

        public bool TryParse(string cellValue, out object parsedValue)
        {
            // On failure, parsedValue holds the boxed default, for example 0 for int or null for
            // string.
            parsedValue = default(TValue);
            TValue typedValue;
            if (TryParseInternal(cellValue, out typedValue))
            {
                parsedValue = typedValue;
                return true;
            }

            return false;
        }

        public string Format { get; set; }

        public Func<string, TValue> ParseFunction { get; set; }

        private bool TryParseInternal(string cellValue, out TValue parsedValue)
        {
            // A missing parser is a setup error, so it escapes as an exception rather than
            // becoming a false result.
            if (ParseFunction == null)
            {
                throw new InvalidOperationException("Parse function is not specified");
            }

            parsedValue = default(TValue);
            try
            {
                // throws an ArgumentException if the sentence cannot be converted.
                parsedValue = ParseFunction(cellValue);
                return true;
            }
            catch
            {
                // Any exception from ParseFunction, not only ArgumentException, ends up here as
                // false.
                return false;
            }
        }

        public TimeSpan ParseTimeSpanValues(string cellValue)
        {
            TimeSpan timeValue;
            // TimeSpan.TryParse reads the current culture; for example "1:30" gives one hour
            // thirty minutes.
            if (TimeSpan.TryParse(cellValue, out timeValue))
            {
                return timeValue;
            }

            throw new ArgumentException();
        }

        public DateTime ParseDateTimeValues(string cellValue)
        {
            DateTime result;
            // Text that fails under the user's culture gets a second try under invariant culture
            // rules.
            if (DateTime.TryParse(
                    cellValue, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out result)
                || DateTime.TryParse(
                       cellValue, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out result))
            {
                return result;
            }

            throw new ArgumentException();
        }

        public bool ParseBooleanValues(string cellValue)
        {
            bool result;
            if (bool.TryParse(cellValue, out result))
            {
                return result;
            }

            throw new ArgumentException();
        }
    }
}
