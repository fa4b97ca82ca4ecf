/*
 * Supplies caption and cell texts for profile table rows with a vertical data representation.
 * Where a row or cell holds a top and a bottom part it returns two strings; otherwise it defers to
 * the base parser.
 */
using System;

using FOG.Interfaces;
using FOG.GraphControls;
using FOG.Interfaces.Settings;
using FOG.GraphControls.Drawers;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Drawers
{
    internal class HeLayoutRowParser : SimpleRowParser
    {
        #region Overrides of RowParserBase

        public override String[] GetCaption(IProfileTableRow tableRow)
        {
            if (m_drawingSettings.DataRepresentation == RowDataRepresentationMode.Standart || 
                m_drawingSettings.DataRepresentation == RowDataRepresentationMode.VerticalOneText)
            {
                return new[] { tableRow.Caption, tableRow.Unit };
            }
            if (m_drawingSettings.DataRepresentation == RowDataRepresentationMode.VerticalTwoTexts)
            {
                // In two-text mode, a caption that contains a line break supplies both texts; for
                // example, a caption with one line break yields its two lines. Empty lines are
                // dropped, and three or more lines are all returned.
                string[] strs = tableRow.Caption.Split(new string[]{Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
                if (strs.Length > 1)
                {
                    return strs;
                }
                return new[] { tableRow.Caption, tableRow.Unit };
            }
            return base.GetCaption(tableRow);
        }

        public override String[] GetCellText(ITableRowItem cell)
        {
            if (m_drawingSettings.DataRepresentation == RowDataRepresentationMode.VerticalTwoTexts)
            {
                if (cell.Count != 2)
                {
                    return base.GetCellText(cell);
                }
                // Index 0 becomes the top text and index 1 the bottom text.
                String topString = ConvertValueToString(cell[0]);
                String bottomString = ConvertValueToString(cell[1]);
                return new[] { topString, bottomString };
            }
            return base.GetCellText(cell);
        }


        #endregion
    }
}
