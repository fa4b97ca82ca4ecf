// Stands in for the maker's library Evdania.IO (classes BaseCSVReader and CSVReaderMitException).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// Reads a CSV text field by field: ReadString/ReadDouble/ReadDateTime take the next field of
    /// the current line, NextLine moves to the next line.
    /// </summary>
    public abstract class BaseCSVReader
    {
        public enum SeparatorType { Komma, Semikolon, Tabulator }

        private readonly TextReader _reader;
        private Queue<string> _fields = new Queue<string>();
        private string _next;

        protected BaseCSVReader(TextReader reader)
        {
            _reader = reader;
            _next = _reader.ReadLine();
            NextLine();
        }

        public SeparatorType Separator { get; set; } = SeparatorType.Komma;

        /// <summary>True when there is no current line (the text is read to its end).</summary>
        public bool EndOfStream { get; private set; }

        private string _current;

        public void NextLine()
        {
            _current = _next;
            EndOfStream = _current == null;
            _next = _current == null ? null : _reader.ReadLine();
            _fields = null;
        }

        protected string NextField()
        {
            if (_fields == null)
            {
                char sep = Separator == SeparatorType.Semikolon ? ';' : Separator == SeparatorType.Tabulator ? '\t' : ',';
                _fields = new Queue<string>((_current ?? string.Empty).Split(sep));
            }
            if (_fields.Count == 0)
            {
                throw new FormatException("Zu wenige Felder in der Zeile: " + _current);
            }
            return _fields.Dequeue().Trim().Trim('"');
        }

        public string ReadString()
        {
            return NextField();
        }

        public abstract double ReadDouble();

        public abstract DateTime ReadDateTime();
    }

    /// <summary>CSV reader that throws a FormatException for a field that is no number or time.</summary>
    public class CSVReaderMitException : BaseCSVReader
    {
        public CSVReaderMitException(Stream stream)
            : base(new StreamReader(stream ?? throw new ArgumentNullException("stream"), Encoding.Default))
        {
        }

        public override double ReadDouble()
        {
            string field = NextField();
            double value;
            if (double.TryParse(field, NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                || double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            throw new FormatException("Keine Zahl: " + field);
        }

        public override DateTime ReadDateTime()
        {
            string field = NextField();
            DateTime value;
            if (DateTime.TryParse(field, CultureInfo.CurrentCulture, DateTimeStyles.None, out value))
            {
                return value;
            }
            throw new FormatException("Kein Zeitpunkt: " + field);
        }
    }
}
