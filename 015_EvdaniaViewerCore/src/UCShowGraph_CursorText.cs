/*
 * Writes cursor readouts into a FlexChart's header. For one or two cursor times it looks up each
 * series' y value in that series' DataTable, interpolating linearly between the rows on either
 * side, and formats the results as text. The tag dictionary and DataSet passed to the constructor
 * decide which table backs each series. The single-cursor Set lists the time and then one 'name :
 * value' line per series. The two-cursor Set builds a column-aligned table through the nested
 * LabelText, with both values and their difference, and max and min lookups scan the same tables.
 */
using C1.Win.Chart;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Viewer.Core
{
    internal class UCShowGraph_CursorText
    {
        private FlexChart Chart
        {
            get; set;
        }
        private DateTime _min;
        private DateTime _max;
        /// <summary>
        /// Maps each chart series to the tag that names its backing table; GetDataTable looks
        /// series up here, so a series without an entry throws, which the Set loops catch and skip.
        /// </summary>
        private Dictionary<C1.Win.Chart.Series, UcShowGraph_Tag> _tags;
        private DataSet _dataSet;
        private ETextPositionCursor _textPosition;

        internal UCShowGraph_CursorText(FlexChart chart, Dictionary<C1.Win.Chart.Series, UcShowGraph_Tag> tags, DateTime min, DateTime max, DataSet dataset)
        {
            Chart = chart;
            this._min = min;
            this._max = max;
            this._tags = tags;
            _dataSet = dataset;
        }

        /// <summary>
        /// Shows the y value of every series at one cursor time. Anything other than a boxed
        /// DateTime leaves the header untouched; the return value is always an empty string, and
        /// the text goes only to the header.
        /// </summary>
        public string Set(object xValue, ETextPositionCursor textPosition)
        {
            _textPosition = textPosition;
            string result = "";

            if (xValue == null || !(xValue is DateTime))
            {
                return "";
            }
            // A series whose lookup throws, or that has no value at this time, adds no line; the
            // first series that does contribute prefixes the block with the timestamp and a blank
            // line.
            foreach (Series series in Chart.Series)
            {
                string textX = "---";
                string textY = "---";
                var vDiv = "\t: ";

                try
                {
                    var y = GetSeriesValue(series, (DateTime)xValue);
                    textX = ((DateTime)xValue).ToString();
                    if (y != null)
                    {
                        // Rounded to four places and shown with N4, so 3.14159 becomes 3.1416,
                        // with group separators from the current culture.
                        textY = Math.Round(y.Value, 4).ToString("N4");
                    }
                    if (textY != "---")
                    {
                        if (!String.IsNullOrEmpty(result))
                        {
                            result += "\n";
                        }
                        else
                        {
                            result = textX + "\n\n";
                        }
                        result += series.Name.Replace("\n", " ") + vDiv + textY;
                    }
                }
                catch (Exception)
                {
                }
                // The header is restyled and rewritten on every pass, so after the loop it shows
                // the text gathered over all series; with no series it is not touched at all.
                ChartStyle chartStyle = Chart.Header.Style;
                chartStyle.StrokeWidth = 2;
                chartStyle.VerticalText = true;
                Chart.Header.Content = result;
                Chart.Header.HorizontalAlignment = ToHorizontalAlignment(_textPosition);
                Chart.Invalidate();
            }
            return "";
        }

        /// <summary>
        /// Two-cursor readout. If exactly one time is null, the single-cursor display is drawn for
        /// the other, and then the DateTime check below returns because null is not a DateTime; the
        /// table is built only when both are DateTimes.
        /// </summary>
        public string Set(object xValue1, object xValue2, ETextPositionCursor textPosition)
        {
            _textPosition = textPosition;
            string result = "";
            if ((xValue2 == null) && (xValue1 == null))
            {
                return "";
            }
            if (xValue1 == null)
            {
                Set(xValue2, textPosition);
            }
            if (xValue2 == null)
            {
                Set(xValue1, textPosition);
            }
            if (!(xValue1 is DateTime) || !(xValue2 is DateTime))
            {
                return "";
            }
            // LabelText measures cell widths with this same font, so the space padding it adds
            // lines up with the text as the header renders it.
            var fNew = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Chart.Font = fNew;
            var cursorText = new LabelText(Chart.Font);
            // The header row's last cell ends with a newline, so GetRow leaves a blank line under
            // it.
            cursorText.AddRow("Name", ((DateTime)xValue1).ToString("HH:mm:ss"), ((DateTime)xValue2).ToString("HH:mm:ss"), "Differenz\n");
            foreach (Series series in Chart.Series)
            {
                string name = "---";
                string textY1 = "---";
                string textY2 = "---";
                string textDif = "---";
                try
                {
                    var y1 = GetSeriesValue(series, (DateTime)xValue1);
                    var y2 = GetSeriesValue(series, (DateTime)xValue2);
                    if (y1 != null)
                    {
                        textY1 = Math.Round(y1.Value, 4).ToString("N4");
                    }
                    if (y2 != null)
                    {
                        textY2 = Math.Round(y2.Value, 4).ToString("N4");
                    }
                    // The difference is first minus second and needs both values; a series with
                    // only one value still gets a row, with '---' in the missing cells.
                    if ((y1 != null) && (y2 != null))
                    {
                        textDif = Math.Round(y1.Value - y2.Value, 4).ToString("N4");
                    }
                    if ((textY1 != "---") || (textY2 != "---"))
                    {
                        if (!String.IsNullOrEmpty(result))
                        {
                            result += "\n";
                        }
                        else
                        {
                            result = name + "\n\n";
                        }
                        string cName = series.Name.Replace("\n", " ");
                        cursorText.AddRow(cName, textY1, textY2, textDif);
                    }
                }
                catch (Exception)
                {
                }
            }
            ChartStyle chartStyle = Chart.Header.Style;
            chartStyle.StrokeWidth = 2;
            chartStyle.VerticalText = true;
            // Unlike the single-cursor method, the header is written once, after all rows are
            // collected.
            Chart.Header.Content = cursorText.GetLabelText();
            Chart.Header.HorizontalAlignment = ToHorizontalAlignment(_textPosition);
            Chart.Invalidate();

            return "";
        }

        /// <summary>
        /// Any enum value other than Left, Right or Center falls back to left alignment.
        /// </summary>
        private HorizontalAlignment ToHorizontalAlignment(ETextPositionCursor textPosition)
        {
            switch (textPosition)
            {
                case ETextPositionCursor.Left:
                    return HorizontalAlignment.Left;

                case ETextPositionCursor.Right:
                    return HorizontalAlignment.Right;

                case ETextPositionCursor.Center:
                    return HorizontalAlignment.Center;

                default:
                    return HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// Reads a series' y at a given time from its table, where column 0 holds the y double and
        /// column 1 the x DateTime. Rows must be in ascending time order, because the scan stops at
        /// the first later row, and rows whose column 1 is not a DateTime are skipped. Returns null
        /// with no table, before the first row, or after the last row, since then no following row
        /// is found.
        /// </summary>
        private double? GetSeriesValue(Series series, DateTime xValue)
        {
            double? result = null;
            var dataTable = GetDataTable(series);
            if (dataTable == null)
            {
                return null;
            }
            DataRow before = null;
            DataRow after = null;
            foreach (DataRow row in dataTable.Rows)
            {
                object xValueRow = row[1];
                if (!(xValueRow is DateTime))
                {
                    continue;
                }
                DateTime dateTime = (DateTime)xValueRow;
                // Times count as equal when their default ToString forms match, so a row that
                // differs from the cursor only below the precision of that format ends the scan as
                // an exact hit.
                if (!(dateTime <= xValue) || dateTime.ToString() == xValue.ToString())
                {
                    after = row;
                    break;
                }
                before = row;
            }
            if (after != null)
            {
                if (((DateTime)after[1]).ToString() == xValue.ToString())
                {
                    result = (double)after[0];
                    return result;
                }

                if (before == null)
                {
                    return null;
                }
                // Linear interpolation; the 'Before' variables hold the later row and the 'After'
                // ones the earlier row. Example: earlier row at tick 10 with y 2, later row at
                // tick 20 with y 4, cursor at tick 15: proz = (15-20)/(10-20) = 0.5 and result = 4
                // + (2-4)*0.5 = 3.
                long xTicks = xValue.Ticks;
                long tBefore = ((DateTime)after[1]).Ticks;
                long tAfter = ((DateTime)before[1]).Ticks;
                double yBefore = (double)after[0];
                double yAfter = (double)before[0];
                double proz = (double)(xTicks - tBefore) / (tAfter - tBefore);
                result = yBefore + ((yAfter - yBefore) * proz);
            }
            return result;
        }


        /// <summary>
        /// Returns the largest double in column 0 and sets xValue to that row's column 1, or to
        /// null if that is not a DateTime. Ties keep the first row because the comparison is
        /// strict. With no table it returns null; with a table but no double values it returns
        /// double.MinValue and xValue stays null.
        /// </summary>
        public double? GetSeriesMax(Series series, out DateTime? xValue)
        {
            xValue = null;
            var dataTable = GetDataTable(series);
            if (dataTable == null)
            {
                return null;
            }
            double max = double.MinValue;
            foreach (DataRow row in dataTable.Rows)
            {
                if ((row[0] is double) && ((double)row[0]) > max)
                {
                    max = (double)row[0];
                    xValue = row[1] as DateTime?;
                }
            }
            return max;
        }
        /// <summary>
        /// Mirrors GetSeriesMax: smallest value, first row on ties, and double.MaxValue when no
        /// value is a double.
        /// </summary>
        public double? GetSeriesMin(Series series, out DateTime? xValue)
        {
            xValue = null;
            var dataTable = GetDataTable(series);
            if (dataTable == null)
            {
                return null;
            }
            double min = double.MaxValue;
            foreach (DataRow row in dataTable.Rows)
            {
                if ((row[0] is double) && ((double)row[0]) < min)
                {
                    min = (double)row[0];
                    xValue = row[1] as DateTime?;
                }
            }
            return min;
        }

        /// <summary>
        /// A non-null TableName wins and is looked up in the shared DataSet; only when it is null
        /// does the tag string 'Messdaten' select the series' own DataSource. Any other case gives
        /// null, which the callers turn into no value.
        /// </summary>
        private DataTable GetDataTable(Series series)
        {
            DataTable dataTable = null;
            var tableName = _tags[series].TableName;
            if (tableName != null)
            {
                dataTable = _dataSet.Tables[tableName];
            }
            else if (_tags[series].StringTag == "Messdaten")
            {
                dataTable = series.DataSource as DataTable;
            }
            return dataTable;
        }

        /// <summary>
        /// Ein Label erstellen mit formatiertem Text (Alignment)    
        /// </summary>
        internal class LabelText
        {
            /// <summary>
            /// One string array per row, always four cells in AddRow order.
            /// </summary>
            List<string[]> texts;
            List<float> colWidths; //Breite der Spalten            
            Font font; //Font beim erstellen mitnehmen                  
            Image image;//für Textbreite            
            int maxCols = 4;//Anzahl der Columns

            internal LabelText(Font font)
            {
                texts = new List<string[]>();
                colWidths = new List<float>();
                this.font = font;
            }

            internal void AddRow(string name, string wert1, string wert2, string diff)
            {
                texts.Add(new string[] { name, wert1, wert2, diff });
            }

            /// <summary>
            /// Column widths are measured afresh from all rows on each call, so rows added after a
            /// call are aligned on the next one. With no rows the result is empty.
            /// </summary>
            internal string GetLabelText()
            {
                string result = ""; //Text
                colWidths.Clear(); //Alle Spaltenbreiten verwerfen
                for (int col = 0; col < maxCols; col++)
                {
                    colWidths.Add(MaxColWidth(col)); //Textbreiten pro Spalten ausmessen
                }
                if (texts.Count == 0)
                {
                    return result; //Nur leerstring
                }
                result += GetRow(0);
                for (int i = 1; i < texts.Count; i++)
                {
                    result += GetRow(i);
                }
                return result;
            }

            /// <summary>
            /// Max Breite in Spalte
            /// </summary>
            private float MaxColWidth(int col)
            {
                float result = 0;
                for (int i = 0; i < texts.Count; i++)
                {
                    result = Math.Max(GetTextSize(texts[i][col]), result);
                }
                return result;
            }

            /// <summary>
            /// The name column is followed by two tabs and the others by one; every row ends in a
            /// newline.
            /// </summary>
            private string GetRow(int row)
            {
                string result;
                //Textarr holen
                var rowTexts = texts[row];
                //erstellung mit TAB-Chars
                result = Paste(rowTexts, 0) + "\t\t" + Paste(rowTexts, 1) + "\t" + Paste(rowTexts, 2) + "\t" + Paste(rowTexts, 3) + "\n";
                return result;
            }

            /// <summary>
            /// Returns the cell unchanged when it already fills the column width; otherwise pads it
            /// until its measured width reaches the widest cell in that column.
            /// </summary>
            private string Paste(string[] text, int col)
            {
                string result = text[col];
                if (GetTextSize(result) >= colWidths[col])
                {
                    return result;
                }
                string padding = "";
                // Padding is built from underscores because Graphics.MeasureString by default
                // ignores trailing spaces, so padding with spaces would not widen the measurement
                // and the loop would not end.
                while (GetTextSize(result + padding) < colWidths[col])
                {
                    padding += "_";
                }
                return result + padding.Replace('_', ' '); //Dazughacktes chars zu Spaces
            }

            //Breite Text ausmessen            
            private float GetTextSize(string text)
            {
                // One 1x1 bitmap is created on first use and kept for all later measurements; only
                // the Graphics is created and disposed on each call.
                if (image == null)
                {
                    image = new Bitmap(1, 1);
                }
                using (var graphics = Graphics.FromImage(image))
                {
                    return graphics.MeasureString(text, font).Width;
                }
            }
        }
    }
}
