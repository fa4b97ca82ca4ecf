using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

using FOG.Interfaces;

namespace FOG.GraphControls.Drawers
{
    /// <summary>
    /// Drawer work area of the table. It will draw the boundary of each cell in the table.
    /// </summary>
    public class ProfileTableBodyAreaDrawerWithManholeAlignment : BaseProfileTableBodyAreaDrawer
    {
        protected override void DrawRow(ISimpleDrawer simpleDrawer, IProfileTableRow row, RowBodyDrawingContext currentRowContext)
        {
            // Only default-representation rows linked to distance stations are drawn left-aligned;
            // every other row keeps the base drawing.
            if (row.DataRepresentation != RowDataRepresentationMode.Default ||
                row.RowLinkTarget      != RowLinkTarget.DistanceStation)
            {
                base.DrawRow(simpleDrawer, row, currentRowContext);
            }
            else
            {
                DrawLeftOrientedManholeValues(simpleDrawer, row, currentRowContext);
            }

        }

        /// <summary>
        /// Draws a row in a left oriented manner, i.e. each cell starts at the left border of its column.
        /// The last cell ends at the end of the table.
        /// </summary>
        /// <param name="simpleDrawer">The simple drawer.</param>
        /// <param name="row">The row.</param>
        /// <param name="currentRowContext">The current row context.</param>
        private void DrawLeftOrientedManholeValues(ISimpleDrawer simpleDrawer, IProfileTableRow row, RowBodyDrawingContext currentRowContext)
        {
            List<int> xCoordinates          = currentRowContext.TableXCoordinates;
            var       drawingSettings       = currentRowContext.Settings; 

            // Cells span consecutive x coordinates, so N coordinates give N-1 framed cells; the
            // value at the last coordinate is drawn separately.
            for (int cellIndex = 0; cellIndex < xCoordinates.Count - 1; cellIndex++)
            {
                Rectangle cellRect = CreateUsualCellRectangle(cellIndex, currentRowContext);

                DrawCellFrame(simpleDrawer, cellRect, drawingSettings.CellSetting);

                DrawLeftAlignedHorizontalCellContent(simpleDrawer, cellRect, row[cellIndex], drawingSettings);
            }

            // The last manhole value has no column of its own, so it gets a rectangle reaching to
            // the table end and no frame.
            Rectangle lastRect = CreateLastManholeCellRectangle(currentRowContext);
            int       lastIdx  = xCoordinates.Count - 1;

            DrawLeftAlignedHorizontalCellContent(simpleDrawer, lastRect, row[lastIdx], drawingSettings);
        }

        /// <summary>
        /// Draws the left aligned horizontal cell content.
        /// </summary>
        /// <param name="simpleDrawer">The simple drawer.</param>
        /// <param name="rect">The rectangle.</param>
        /// <param name="cell">The cell, which should be drawn.</param>
        /// <param name="drawingSettings">The drawing settings.</param>
        private void DrawLeftAlignedHorizontalCellContent(ISimpleDrawer simpleDrawer, Rectangle rect, ITableRowItem cell, ProfileTableRowsDrawingSettings drawingSettings)
        {
            // An empty rectangle means there is no room; nothing is drawn and the alignment is
            // left untouched.
            if (rect.IsEmpty)
            {
                return;
            }

            // CellDrawer is shared with other rows, so its alignment is restored after drawing,
            // even when drawing throws.
            StringAlignment oldAlignment = CellDrawer.HorizontalAlignment;

            try
            {
                string cellText = GenerateCellString(cell, drawingSettings);

                CellDrawer.HorizontalAlignment = StringAlignment.Near;


                CellDrawer.DrawCellText(simpleDrawer, rect, cellText, drawingSettings.TextSettingsForContent);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }

            CellDrawer.HorizontalAlignment = oldAlignment;
        }

    }
}
