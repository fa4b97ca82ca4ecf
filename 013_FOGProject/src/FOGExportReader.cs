/*
 * Reads a fixed-width text export into memory and parses fields from it using a cursor made of a
 * line index and a column. LoadLinesFromFile fills a table of lines keyed by zero-based number and
 * resets the cursor. ReadString, ReadInteger, ReadBool, ReadDouble and the date readers then
 * consume columns of the current line from left to right, and ReadBlank skips columns. NewLine or
 * ReadLine moves to the next line at column zero. Callers must read fields in the same order and
 * widths in which they were written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;

using FOG.Interfaces;

namespace FOG.Project
{
    public sealed class FOGExportReader
    {
        private string m_fileName = "";
        /// <summary>
        /// Lines of the loaded file keyed by zero-based line number; a missing key means the cursor
        /// is past the last line.
        /// </summary>
        private readonly Dictionary<int, string> m_lines = new Dictionary<int, string>();
		/// <summary>
		/// Cursor: the current line and the zero-based column within it that the next fixed-width
		/// read starts from.
		/// </summary>
		private int m_currentLine = 0;
		private int m_currentSymbol = 0;

		public FOGExportReader()
		{
		}

        /// <summary>
        /// Имя фала
        /// </summary>
        public string FileName
        {
            get { return m_fileName; }
            set
            {
                if (m_fileName != value)
                {
                    m_fileName = value;
                }
            }
        }
		
		public void LoadLinesFromFile()
		{
            LoadLinesFromFile(FileName);
		}
		
		public void LoadLinesFromFile(string fileName)
		{
            m_fileName = fileName;
			m_currentLine = 0;
			m_currentSymbol = 0;
            // Clearing first means a file that cannot be opened leaves no lines at all. Any
            // exception is swallowed, so a missing file gives an empty reader rather than an
            // error, and a read failing midway keeps the lines read so far.
            Clear();
			try
			{
				using (var reader = new StreamReader(m_fileName))
				{
                    string line;
					int index = 0;
					while ((line = reader.ReadLine()) != null)
					{
						m_lines.Add(index++, line);
					}
					
					reader.Close();
				}
			}
			catch (Exception)
			{}
		}
		
		public void NewLine()
		{
			m_currentLine++;
			m_currentSymbol = 0;
		}
		
		public string ReadLine()
		{
			string result;
			// Past the last line the cursor stays where it is, and every call returns an empty
			// string.
			if (m_lines.TryGetValue(m_currentLine, out result))
			{
			    NewLine();
			}
			else
			{
				result = string.Empty;
			}
									
			return result;
		}
		
		public void ReadBlank(int length)
		{
			m_currentSymbol += length;
		}
		
		public string ReadString(int length)
		{
			try
			{
				string result;
				if (m_lines.TryGetValue(m_currentLine, out result))
				{
					// The length is clamped to what remains of the line, so 10 columns asked at
					// column 5 of an 8-character line return 3 characters. If the column is
					// already beyond the line end, the length goes negative, Substring throws and
					// an empty string is returned. With no current line, result is null, Trim
					// throws into the same catch, and the line is never advanced here.
					length = Math.Min(length, result.Length - m_currentSymbol);
					result = result.Substring(m_currentSymbol, length);
					m_currentSymbol += length;
				}
				
				return result.Trim();
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}
		
		public string ReadString()
		{
			return ReadLine().Trim();
		}
		
		public int ReadInteger(int length)
		{
			int result;
			// An empty or unparsable field leaves result at 0.
			int.TryParse(ReadString(length), out result);
			return result;
		}
		
		public bool ReadBool(int length)
		{
			int value;
			int.TryParse(ReadString(length), out value);
			return value != 0;
		}
		
		public DateTime ReadDateTime()
		{
			try
			{
				// Consumes 14 columns with no separators: day, month and year (widths 2, 2, 4),
				// then hour, minute and second (2 each). An impossible value such as month 0 makes
				// the constructor throw, and the current time is returned instead.
				int day = ReadInteger(2);
				int month = ReadInteger(2);
				int year = ReadInteger(4);
				int hour = ReadInteger(2);
				int min = ReadInteger(2);
				int sec = ReadInteger(2);
				
				return new DateTime(year, month, day, hour, min, sec);
			}
			catch (Exception)
			{
				return DateTime.Now;
			}
		}

        /// <summary>
        /// Hydro
        /// </summary>
        public DateTime ReadHydroDateTime()
        {
            try
            {
                // Same order as ReadDateTime but with widths 4, 2, 4, 6, 2 and 2, so it consumes
                // 20 columns; blanks around each number are trimmed and leading zeros are accepted
                // by the parse.
                int day = ReadInteger(4);
                int month = ReadInteger(2);
                int year = ReadInteger(4);
                int hour = ReadInteger(6);
                int min = ReadInteger(2);
                int sec = ReadInteger(2);

                return new DateTime(year, month, day, hour, min, sec);
            }
            catch (Exception)
            {
                return DateTime.Now;
            }
        }

        public double ReadDouble(int totalLength, int precision)
        {
            try
            {
                // An empty field skips the parse and returns 0.
                string text = ReadString(totalLength);
                if (text.Length > 0)
                {
                    // A field without a point is taken to carry an implied decimal point: "12345"
                    // with precision 2 becomes "123.45". Text shorter than the precision is padded
                    // with leading zeros first when blanks precede it in the field, so "   5" with
                    // precision 2 becomes "0.05"; a short value filling its field is a whole number.
                    if (!text.Contains(".") && (text.Length >= precision || text.Length < totalLength))
                    {
                        text = text.PadLeft(precision, '0');
                        text = text.Insert(text.Length - precision, ".");
                    }

                    double result;
                    // The invariant culture makes the point the decimal separator whatever the
                    // system locale; text that still fails to parse yields 0.
                    double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo, out result);
                    return result;
                }
            }
            catch (Exception)
            { }
            
            return 0d;
        }

        /// <summary>
        /// Empties the line table without moving the cursor.
        /// </summary>
        public void Clear()
        {
            m_lines.Clear();
        }
    }
}
