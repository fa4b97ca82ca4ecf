// Stands in for the maker's library Evdania.IO (class Evdania.IO.CSVWriter).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// Writes a text file row by row: Write adds a field to the current row, NextLine ends it, and
    /// WriteLine writes one whole line as given. Fields are separated by commas.
    /// </summary>
    public class CSVWriter : IDisposable
    {
        public const string Separator = ",";

        private StreamWriter _writer;
        private readonly List<string> _fields = new List<string>();

        public CSVWriter(string path, bool append, Encoding encoding)
        {
            _writer = new StreamWriter(path, append, encoding);
        }

        /// <summary>Adds a field to the current row, as it stands.</summary>
        public void Write(string text)
        {
            _fields.Add(text ?? string.Empty);
        }

        /// <summary>Ends the current row; without fields it writes an empty line.</summary>
        public void NextLine()
        {
            _writer.WriteLine(string.Join(Separator, _fields));
            _fields.Clear();
        }

        /// <summary>Writes a whole line; fields still open are written as a row before it.</summary>
        public void WriteLine(string line)
        {
            if (_fields.Count > 0)
            {
                NextLine();
            }
            _writer.WriteLine(line);
        }

        public void Close()
        {
            if (_writer != null)
            {
                if (_fields.Count > 0)
                {
                    NextLine();
                }
                _writer.Close();
                _writer = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
