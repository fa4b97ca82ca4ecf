// Stands in for the maker's library Evdania.BaseStructures (class Evdania.Basestructures.EvdaniaDateTimeConverter).
using System;
using System.Data.Common;
using System.Globalization;

namespace Evdania.Basestructures
{
    /// <summary>
    /// Reads times as the maker's databases store them: as date values, as OLE dates (days since
    /// 30.12.1899) or as text.
    /// </summary>
    public static class EvdaniaDateTimeConverter
    {
        public static DateTime ToDateTime(object value)
        {
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            if (value is double || value is float || value is decimal)
            {
                return DateTime.FromOADate(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            }
            if (value is string)
            {
                DateTime parsed;
                if (DateTime.TryParse((string)value, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed)
                    || DateTime.TryParse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                {
                    return parsed;
                }
            }
            throw new FormatException("Kein Zeitpunkt: " + value);
        }

        public static DateTime GetDateTimeEvdania(DbDataReader reader, int column)
        {
            return ToDateTime(reader.GetValue(column));
        }
    }
}
