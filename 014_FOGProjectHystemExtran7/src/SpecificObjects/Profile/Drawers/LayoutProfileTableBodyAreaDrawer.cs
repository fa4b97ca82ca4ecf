/*
 * Draws the body rows of a profile table, passing standard rows to the base drawer and drawing
 * vertical-text rows cell by cell. It plugs in HeProfileTableMeasurer so that row heights fit
 * rotated text. It walks the table's x coordinates to build each cell rectangle. Each cell then
 * renders either one rotated text or a top and bottom pair through a single shared vertical cell
 * drawer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using FOG.Interfaces;
using FOG.GraphControls;
using FOG.GraphControls.Drawers;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Drawers
{
    class LayoutProfileTableBodyAreaDrawer : BaseProfileTableBodyAreaDrawer
    {
        /// <summary>
        /// One drawer instance serves every cell, so each caller sets DrawTextBeforeCellStart
        /// itself before drawing rather than relying on the value left by the previous cell.
        /// </summary>
        readonly IProfileVerticalCellDrawer m_verticalDrawer = new ProfileVerticalCellDrawer();
        #region Overrides of BaseProfileTableBodyAreaDrawer

        protected override ProfileTableMeasurer InstantiateTableMeasurer()
        {
            return new HeProfileTableMeasurer();
        }

        protected override void DrawRow(ISimpleDrawer simpleDrawer, IProfileTableRow row, RowBodyDrawingContext currentRowContext)
        {
            if (row.DataRepresentation == RowDataRepresentationMode.Standart)
            {
                base.DrawRow(simpleDrawer, row, currentRowContext);
                return;
            }
            List<Int32> xPositions = currentRowContext.TableXCoordinates;
            Int32 top = currentRowContext.RowTop;
            Int32 height = currentRowContext.RowHeight;
            ProfileTableRowsDrawingSettings currentDrawingSettings = currentRowContext.Settings;
            for (Int32 drawingIndex = 0; drawingIndex < xPositions.Count; drawingIndex++)
            {
                // The row is indexed at every coordinate position, including the last, so it needs
                // at least as many items as there are x coordinates.
                ITableRowItem currentCell = row[drawingIndex];
                Int32 left = xPositions[drawingIndex];
                // The last coordinate has no right neighbour, so its width starts at zero and then
                // takes the previous column's width. For example, coordinates 0, 50 and 120 give
                // widths 50, 70 and 70. A single coordinate keeps a width of zero.
                Int32 nextLeft = drawingIndex < xPositions.Count - 1 ? xPositions[drawingIndex + 1] : left;
                Int32 width = nextLeft - left;
                if (width == 0 && drawingIndex > 0)
                {
                    width = left - xPositions[drawingIndex - 1];
                }
                Rectangle cellArea = new System.Drawing.Rectangle(left, top, width, height);

                // No frame is drawn for the last coordinate's cell, though its text is still
                // drawn.
                if (drawingIndex != xPositions.Count - 1)
                {
                    DrawCellFrame(simpleDrawer, cellArea, currentDrawingSettings.CellSetting);
                }

                // Any mode other than the two vertical ones gets only the frame.
                if (row.DataRepresentation == RowDataRepresentationMode.VerticalOneText)
                {
                    DrawVerticallyAsOneText(simpleDrawer, currentCell, cellArea, currentDrawingSettings);
                }
                else if (row.DataRepresentation == RowDataRepresentationMode.VerticalTwoTexts)
                {
                    if (currentCell.Count != 2)
                    {
                        DrawVerticallyAsOneText(simpleDrawer, currentCell, cellArea, currentDrawingSettings);
                    }
                    else
                    {
                        DrawVerticalTextFromBothSides(simpleDrawer, currentCell, cellArea, currentDrawingSettings);
                    }
                }
            }
        }

        #endregion

        void DrawVerticalTextFromBothSides(ISimpleDrawer simpleDrawer,
                                          ITableRowItem cell, System.Drawing.Rectangle cellRectangle, ProfileTableRowsDrawingSettings drawingSettings)
        {
            // Initialize is called first so the parser converts the values with this row's
            // settings.
            RowParser.Initialize(drawingSettings);
            String topText = RowParser.ConvertValueToString(cell[0]);
            String bottomText = RowParser.ConvertValueToString(cell[1]);
            // The flag differs between the two calls, so the top and bottom values are placed
            // differently within the same cell rectangle.
            m_verticalDrawer.DrawTextBeforeCellStart = true;
            m_verticalDrawer.DrawCellText(simpleDrawer, cellRectangle, topText, drawingSettings.TextSettingsForContent);
            m_verticalDrawer.DrawTextBeforeCellStart = false;
            m_verticalDrawer.DrawCellText(simpleDrawer, cellRectangle, bottomText, drawingSettings.TextSettingsForContent);
        }

        void DrawVerticallyAsOneText(ISimpleDrawer simpleDrawer, ITableRowItem cell, System.Drawing.Rectangle cellRectangle, ProfileTableRowsDrawingSettings drawingSettings)
        {
            m_verticalDrawer.DrawTextBeforeCellStart = false;
            String stringToDraw = GenerateCellString(cell, (IProfileTableRowsDrawingSettings)drawingSettings);
            m_verticalDrawer.DrawCellText(simpleDrawer, cellRectangle, stringToDraw, drawingSettings.TextSettingsForContent);
        }

    }
}
