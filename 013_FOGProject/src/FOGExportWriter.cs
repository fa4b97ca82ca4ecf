/*
 * Writes a fixed-width text export through a single stream writer. StartWriter creates or
 * overwrites the file named by FileName. The Write methods then append fields left to right on the
 * current line, WriteNewLine ends the line, and StopWriter closes the file; writes made before a
 * successful StartWriter fail. Every field method goes through the private WriteTextField
 * overloads, which pad or cut text to the column width. WriteObject picks the field kind and
 * widths from a short format code, and most failures come back as a false result rather than an
 * exception.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;

using FOG.Interfaces;
using System.Globalization;

namespace FOG.Project
{
    public sealed class FOGExportWriter
    {
        /// <summary>
        /// Dates and times are written in this 19-character pattern, with no padding.
        /// </summary>
        private const string DATE_TIME_FORMAT = "dd.MM.yyyy HH:mm:ss";
        private static readonly CultureInfo InvariantCultureInfo = CultureInfo.InvariantCulture;
        /// <summary>
        /// PadSymbol fills text fields up to their width; BlankSymbol fills the columns written by
        /// WriteBlank.
        /// </summary>
        private char PadSymbol = ' ';
        private char BlankSymbol = ' ';
        private string m_fileName = string.Empty;

        public enum TextAlign
        {
            Left,
            Right
        };

        private TextWriter m_writer = null;
        /// <summary>
        /// Set only by a successful StartWriter and cleared by StopWriter.
        /// </summary>
        private bool m_isStartWriter = false;
        
        public string FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }
        
        public bool IsStartWriter
        {
            get { return m_isStartWriter; }
        }

        /// <summary>
        /// Запуск 
        /// </summary>
        public bool StartWriter()
        {
            try
            {
                // With append set to false, an existing file is truncated. If opening fails, the
                // previous writer and flag stay as they were.
                m_writer = new StreamWriter(m_fileName, false);
                m_isStartWriter = true;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void StopWriter()
        {
            if (m_writer != null)
            {
                // Closing flushes buffered text to the file and releases it.
                m_writer.Close();
            }
            m_isStartWriter = false;
        }

        private bool WriteTextField(string value)
        {
            bool result = false;
            try
            {
                // With no started writer this call throws, and the field reports false.
                m_writer.Write(value);
                result = true;
            }
            catch (Exception)
            { }

            return result;
        }

        private bool WriteTextField(string value, int length)
        {
            return WriteTextField(value, length, TextAlign.Left);
        }

        /// <summary>
        /// Fits value into exactly length characters. Left alignment pads on the right and, when
        /// the value is too long, keeps the first length characters. Right alignment pads on the
        /// left and keeps the last length characters. A null or empty value writes length pad
        /// characters. A negative length throws inside the try and returns false.
        /// </summary>
        private bool WriteTextField(string value, int length, TextAlign align)
        {
            bool result = false;
            string text = "";
            try
            {
                int currentLength = 0;
                if (!string.IsNullOrEmpty(value))
                {
                    currentLength = value.Length;
                    if (align == TextAlign.Left)
                    {
                        text = (currentLength <= length) ? value.PadRight(length, PadSymbol) : value.Substring(0, length);
                    }
                    else if (align == TextAlign.Right)
                    {
                        text = (currentLength <= length) ? value.PadLeft(length, PadSymbol) : value.Substring(currentLength - length, length);
                    }
                }
                else
                {
                    text = new string(PadSymbol, length);
                }
            
                WriteTextField(text);
                result = true;
            }
            catch(Exception)
            {}
                    
            return result;
        }

        public bool WriteTextLine(string value, int length)
        {
            bool result = true;
            result &= WriteTextField(value, length, TextAlign.Left);
            result &= WriteNewLine();
            return result;
        }
        
        public bool WriteTextLine(string value)
        {
            bool result = true;
            // The width is the value's own length, so the text is written whole; a null value
            // writes nothing before the line break.
            result &= WriteTextField(value, (value != null) ? value.Length : 0, TextAlign.Left);
            result &= WriteNewLine();
            return result;
        }
         
        public bool WriteNewLine()
        {
            // Uses the writer's own line terminator. This reads m_writer outside any try, so it
            // needs a started writer.
            return WriteTextField(m_writer.NewLine);
        }
         
        public bool WriteBlank(int length)
        {
            return WriteTextField(new string(BlankSymbol, length));
        }
        
        public bool WriteInteger(int value, int length)
        {
            bool result = false;
            try
            {
                // Numbers are right-aligned, and a number wider than the field keeps only its
                // rightmost characters: -42 in 2 columns writes "42".
                result = WriteTextField(value.ToString(), length, TextAlign.Right);
            }
            catch (Exception)
            { }
            
            return result;
        }
        
        public bool WriteBool(bool value, int length)
        {
            bool result = false;
            try
            {
                // True is written as "1" and false as "0", right-aligned in the field.
                result = WriteTextField((value) ? "1" : "0", length, TextAlign.Right);
            }
            catch (Exception)
            { }
            
            return result;
        }
        
        public bool WriteDateTime(DateTime value)
        {
            bool result = false;
            try
            {
                // No width applies here; the formatted text is written as it is.
                result = WriteTextField(value.ToString(DATE_TIME_FORMAT));
            }
            catch (Exception)
            { }
            
            return result;
        }

        public bool WriteDouble(double value, int length, int precision)
        {
            // For precision 2 the format is "#.##;;0.00". Because the second section is empty, the
            // first section serves both positive values and negative ones (with a minus sign). The
            // third section writes zero as "0.00". The # digits drop leading and trailing zeros,
            // so 0.5 becomes ".5" and 3.0 becomes "3".
            string format = string.Format("#.{0};;0.{1}", new string('#', precision), new string('0', precision));
            string text = value.ToString(format, InvariantCultureInfo);
            int pointIndex = text.IndexOf(".");
            // A whole number gets a trailing point when it still fits, so 3 at width 4 becomes
            // "3." and then "  3.". Text exactly one character too long loses its point instead,
            // so 12.34 at width 4 is written as "1234". Text longer than that is written in full,
            // past the field width.
            if ((pointIndex < 0) && (text.Length + 1 <= length))
            {
                text += ".";
            }
            else if ((pointIndex > -1) && (text.Length == length + 1))
            {
                text = text.Remove(pointIndex, 1);
            }
                
            return WriteTextField(text.PadLeft(length));
        }

        /// <summary>
        /// A format code is a type letter followed by a width and, for F, a precision after a
        /// point: "A10" text, "I5" integer, "F8.2" number, "X3" blanks, and a D code for the date.
        /// Case and surrounding blanks are ignored.
        /// </summary>
        public bool WriteObject(object value, string format)
        {
            bool result = false;
            try
            {
                if (format != null)
                {
                    format = format.Trim().ToUpper();
                    // An empty format throws here and yields false, while a null format writes
                    // nothing and returns false.
                    string formatType = format.Substring(0, 1);
                    string formatValues= format.Substring(1);

                    int firstLength = 0;
                    int secondLength = 0;
                    int precision = 0;
                    int indexDot = 0;
                    // Every type letter must be followed by a numeric width, D included, because
                    // the width is parsed before the switch. "D" alone or a non-numeric width
                    // throws and returns false with nothing written; the D width itself is not
                    // used.
                    if ((indexDot = formatValues.IndexOf('.')) > -1)
                    {
                        firstLength = int.Parse(formatValues.Substring(0, indexDot));
                        precision = int.Parse(formatValues.Substring(indexDot + 1));
                    }
                    else
                    {
                        firstLength = int.Parse(formatValues);
                    }

                    switch (formatType)
                    {
                        case "A":
                            result = WriteTextField(Convert.ToString(value), firstLength);
                            break;
                        case "I":
                            {
                                int intValue = 0;
                                // Strings are parsed, with 0 on failure, and bools become 1 or 0;
                                // any other type, such as long or double, is written as 0.
                                if (value is string)
                                {
                                    int.TryParse((string)value, out intValue);
                                }
                                else if (value is int)
                                {
                                    intValue = (int)value;
                                }
                                else if (value is bool)
                                {
                                    intValue = ((bool)value) ? 1 : 0;
                                }
                                
                                result = WriteInteger(intValue, firstLength);

                                break;
                            }
                        case "F":
                            {
                                double doubleValue = 0d;
                                if (value is string)
                                {
                                    // Parsed with the current culture, unlike the invariant
                                    // output; unparsable text and any type other than string,
                                    // float or double give 0.
                                    double.TryParse((string)value, out doubleValue);
                                }
                                else if ((value is float) || (value is double))
                                {
                                    doubleValue = Convert.ToDouble(value);
                                }

                                result = WriteDouble(doubleValue, firstLength, precision);
                                break;
                            }
                        case "X":
                            result = WriteBlank(firstLength);
                            break;
                        case "D":
                            {
                                // Now is the default only for values that are neither strings nor
                                // dates. A string that fails to parse leaves TryParse's output,
                                // DateTime.MinValue, rather than the current time.
                                DateTime dateTimeValue = DateTime.Now;
                                if (value is string)
                                {
                                    DateTime.TryParse((string)value, out dateTimeValue);
                                }
                                else if (value is DateTime)
                                {
                                    dateTimeValue = (DateTime)value;
                                }
                                
                                result = WriteDateTime(dateTimeValue);
                                break;
                            }
                        // An unknown type letter writes nothing and returns false.
                        default:
                            break;
                    }                    
                }
            }
            catch (Exception)
            {}
            
            return result;
        }

        public bool WriteObject(object value, string format, bool newLineAfter)
        {
            // The line break is written even when the field failed, and both results are combined.
            bool result = WriteObject(value, format);
            if (newLineAfter)
            {
                result &= WriteNewLine();
            }
            
            return result;
        }
    }
}
