using System;
using System.Linq;

using FOG.Interfaces;

namespace FOG.GraphControls.Drawers
{
    /// <summary>
    /// A very simple row parser r for elements of the profile table
    /// </summary>
    public class SimpleRowParser : IRowParser
    {

        #region Constants

        /// <summary>
        /// Символ, отсутствия единицы измерения.
        /// </summary>
        private const string NO_UNIT = "-";

        /// <summary>
        /// Максимальная длина текста в ячейке.
        /// </summary>
        private const int MAX_TEXT_LENGTH = 25;

        #endregion

        #region Fields

        /// <summary>
        /// Настройки
        /// </summary>
        protected IProfileTableRowsDrawingSettings m_drawingSettings;

        #endregion

        /// <summary>
        /// The terminator, that will be shown if a text does not fit into a cell.
        /// </summary>
        public string NotEnoughSpaceTerminator
        {
            get;
            set;
        }

        public void Initialize(IProfileTableRowsDrawingSettings drawingSettings)
        {
            m_drawingSettings = drawingSettings;
        }


        public virtual string[] GetCaption(IProfileTableRow tableRow)
        {
            return new[] { GetCaptionAsSingleString(tableRow) };
        }

        public string GetCaptionAsSingleString(IProfileTableRow tableRow)
        {
            string strValue = tableRow.Caption;

            // The "-" unit marks a row without unit, so it is not appended in brackets.
            if (tableRow.Unit.Length > 0 && tableRow.Unit != NO_UNIT)
            {
                strValue += string.Format("({0})", tableRow.Unit);
            }

            return strValue;
        }

        public virtual string[] GetCellText(ITableRowItem cell)
        {
            return new[] { GetCellTextAsSingleString(cell) };
        }

        /// <summary>
        /// Gets the cell text as single string. This string is a concatenation of 
        /// all parts of a cell using the separator symbol
        /// </summary>
        /// <param name="cell">The cell</param>
        /// <returns>The cell text.</returns>
        public string GetCellTextAsSingleString(ITableRowItem cell)
        {
            // Cells with no values, or with no content settings, become an empty string rather
            // than separator-only text.
            if( cell == null || m_drawingSettings.CellContentSetting == null
                || cell.Count == 0)
            {
                return string.Empty;
            }

            string cellString;

            try
            {
                // Null values are skipped, so they leave no empty slot between separators.
                cellString = string.Join(cell.Separator, cell.Values
                    .Where(v => v != null)
                    .Select(ConvertValueToString));

                int maxTextLength = m_drawingSettings.MaxCellTextLength;

                // Text is cut without a marker, e.g. limit 5 turns "123.456" into "123.4".
                if (maxTextLength > 0 && maxTextLength < cellString.Length)
                {
                    cellString = cellString.Substring(0, maxTextLength);
                }
            }
            catch
            {
                // Any failure while joining or cutting shows the terminator in place of the cell
                // text.
                cellString = NotEnoughSpaceTerminator;
            }

            return cellString;

        }

        /// <summary>
        /// Converts the value to string in a culture invariant manner. It takes
        /// into account a user-defined precision in the settings.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>A string representation of the value</returns>
        public string ConvertValueToString(object value)
        {
            IProfileTableRowsDrawingSettings settings = m_drawingSettings;

            string result = string.Empty;

            if (value == null)
            {
                return result;
            }

            try
            {
                if (value is string)
                {
                    result = (string)value;
                }
                else if (value is double || value is float)
                {
                    var cultureInfo = settings.ConversionCulture;
                    int precisionForFloat = settings.PrecisionForFloat;

                    double doubleValue = Convert.ToDouble(value);

                    //Using precision!
                    if (precisionForFloat >= 0)
                    {
                        doubleValue = Math.Round(doubleValue, precisionForFloat);
                    }

                    // Doubles and floats alone use the conversion culture; other non-string values
                    // use their own ToString.
                    result = doubleValue.ToString(cultureInfo);
                }
                else
                {
                    result = value.ToString();
                }
            }
            catch
            {
            }

            return result;
        }
    }
}
