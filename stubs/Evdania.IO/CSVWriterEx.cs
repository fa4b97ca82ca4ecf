// Stands in for the maker's library Evdania.IO (class Evdania.IO.CSVWriterEx).
using System;
using System.Globalization;
using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// CSV writer with typed fields: numbers in invariant culture, optionally with a fixed number of
    /// decimals, times as "dd.MM.yyyy HH:mm:ss", and an empty field for a missing value.
    /// </summary>
    public class CSVWriterEx : CSVWriter
    {
        public const string DateTimeFormat = "dd.MM.yyyy HH:mm:ss";

        public CSVWriterEx(string path, bool append, Encoding encoding)
            : base(path, append, encoding)
        {
        }

        public void Write(double value)
        {
            Write(value.ToString("R", CultureInfo.InvariantCulture));
        }

        public void Write(double value, int decimals)
        {
            Write(value.ToString("F" + decimals, CultureInfo.InvariantCulture));
        }

        public void Write(int value)
        {
            Write(value.ToString(CultureInfo.InvariantCulture));
        }

        public void Write(int? value)
        {
            Write(value.HasValue ? value.Value.ToString(CultureInfo.InvariantCulture) : string.Empty);
        }

        public void Write(DateTime value)
        {
            Write(value.ToString(DateTimeFormat, CultureInfo.InvariantCulture));
        }
    }
}
