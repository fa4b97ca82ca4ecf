/*
 * Measures the pixel height a profile table row needs: the tallest of its caption text and every
 * cell value, as measured by the drawer, plus a tenth. Initialize must be called first, because
 * the table area it stores supplies the settings, no-unit marker and no-value text that
 * GetRowHeight reads. The row parser is only stored, for subclasses. Caption and cell text are
 * measured through two virtual hooks that derived measurers can override.
 */
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using System;

namespace FOG.GraphControls.Drawers
{
    public class ProfileTableMeasurer : IProfileTableMeasurer
    {
        #region Fields

        private IProfileTableArea m_tableArea;

        #endregion

        #region Properties

        protected IRowParser RowParser
        {
            get;
            set;
        }

        #endregion

        #region IProfileTableMeasurer implementation

        public void Initialize(IProfileTableArea tableArea, IRowParser rowParser)
        {
            m_tableArea = tableArea;
            RowParser = rowParser;
        }

        #endregion

        #region Useful protected methods

        protected ITableAreaSetting Settings
        {
            get { return m_tableArea.Settings; }
        }

        protected string NoValue
        {
            get { return m_tableArea.NoValueText; }
        }

        public virtual int GetRowHeight(IProfileTableRow tableRow, ISimpleDrawer simpleDrawer, IProfileTableRowsDrawingSettings drawingSettings)
        {
            int height = 0;

            // A missing table setting or a hidden cell gives zero, so the row takes no vertical
            // space.
            if (Settings == null || !drawingSettings.CanShowCell)
            {
                return height;
            }

            string strValue = tableRow.Caption;

            if (tableRow.Unit.Length > 0 && tableRow.Unit != m_tableArea.NoUnit)
            {
                strValue += string.Format("({0})", tableRow.Unit);
            }

            // Only for a row with no cells is the caption swapped for the no-value text, and only
            // when that text has more characters, so the longer string is measured.
            if (tableRow.Count == 0 && NoValue.Length > strValue.Length)
            {
                strValue = NoValue;
            }

            height = GetLegendCellTextHeight(simpleDrawer, strValue, tableRow, drawingSettings.TextSettingsForContent);

            foreach (ITableRowItem dataCell in tableRow)
            {
                for (int i = 0; i < dataCell.Count; i++)
                {
                    object value = dataCell[i];

                    // Null values are measured as empty strings.
                    string cellText = value == null ? string.Empty : value.ToString();
                    height = System.Math.Max(height, GetCellTextHeight(simpleDrawer, cellText, tableRow, drawingSettings.TextSettingsForContent));
                }
            }

            // Adds ten percent and truncates: a tallest text of 15 gives 16.5, returned as 16.
            return (int)(height * 1.1);
        }

        protected virtual int GetCellTextHeight(ISimpleDrawer simpleDrawer, string text, IProfileTableRowSettings tableRowSettings, IFOGTextSetting textSetting)
        {
            // The base measurement ignores the row settings; overrides may use them to change the
            // height per row.
            return simpleDrawer.GetStringSize(text, textSetting).Height;
        }

        protected virtual int GetLegendCellTextHeight(ISimpleDrawer simpleDrawer, string text, IProfileTableRowSettings tableRowSettings, IFOGTextSetting textSetting)
        {
            return simpleDrawer.GetStringSize(text, textSetting).Height;
        }

        #endregion

    }
}
