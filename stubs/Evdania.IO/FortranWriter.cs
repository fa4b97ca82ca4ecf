// Stands in for the maker's library Evdania.IO (class Evdania.IO.FortranWriter).
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// Writes fixed-width text the way a Fortran FORMAT does: Write and X build the current line,
    /// F(w, d, value) adds a number right-aligned in w characters with d decimals (w asterisks when
    /// it does not fit), NextLine ends the line and WriteLine ends it with the given text.
    /// </summary>
    public class FortranWriter : IDisposable
    {
        private StreamWriter _writer;
        private readonly StringBuilder _line = new StringBuilder();

        public FortranWriter(string path)
        {
            _writer = new StreamWriter(path, false, Encoding.Default);
        }

        public void Write(string text)
        {
            _line.Append(text);
        }

        public void X(int count)
        {
            _line.Append(' ', count);
        }

        public void F(int width, int decimals, double value)
        {
            string text = value.ToString("F" + decimals, CultureInfo.InvariantCulture);
            if (text.Length > width)
            {
                text = new string('*', width);
            }
            _line.Append(text.PadLeft(width));
        }

        public void NextLine()
        {
            _writer.WriteLine(_line.ToString());
            _line.Length = 0;
        }

        public void WriteLine(string text)
        {
            _line.Append(text);
            NextLine();
        }

        public void Close()
        {
            if (_writer != null)
            {
                if (_line.Length > 0)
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
