/*
 * Draws the table body under the profile. Columns are bounded by the device x of neighbouring
 * manholes, so n manholes give n − 1 cells per row. The manhole x values are computed once per
 * draw. Rows are then stacked downward from the area top, each as tall as the shared measurer
 * says, the same heights the legend uses. Each cell is framed, and it is filled with the row's
 * item at the same index when the row has one.
 */
using System.Collections.Generic;
using System.Drawing;
using FOG.Interfaces;

namespace FOG.GraphControls.Drawers
{
    /// <summary>
    /// Draws the values of the table rows under the profile: a cell between each two neighbouring
    /// manholes.
    /// </summary>
    public class BaseProfileTableBodyAreaDrawer : BaseProfileTableAreaDrawer, IProfileTableBodyAreaDrawer
    {
        public void Initialize(IProfileTableBodyArea parentArea)
        {
            InitializeTableArea(parentArea);
        }

        public override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            if (!CanDrawArea())
                return;
            // Computed once per draw and shared through each row's context.
            List<int> xCoordinates = GetTableXCoordinates();
            int top = AreaBoundary.Top;
            foreach (KeyValuePair<IProfileTableRow, ProfileTableRowsDrawingSettings> pair in GetVisibleRows())
            {
                int height = GetRowHeight(simpleDrawer, pair.Key, pair.Value);
                RowBodyDrawingContext context = new RowBodyDrawingContext
                {
                    RowTop = top,
                    RowHeight = height,
                    TableRight = AreaBoundary.Right,
                    TableXCoordinates = xCoordinates,
                    Settings = pair.Value
                };
                DrawRow(simpleDrawer, pair.Key, context);
                // The next row starts where this one ends, in the same order GetVisibleRows gives
                // the legend.
                top += height;
            }
        }

        /// <summary>
        /// Device x of the manholes in the order of the profile.
        /// </summary>
        protected List<int> GetTableXCoordinates()
        {
            List<int> xCoordinates = new List<int>();
            // Returns an empty list when the dataset, the manholes or the viewport are missing,
            // which leaves DrawRow with no cells.
            if (ProfileDataset == null || ProfileDataset.Manholes == null || MainViewPort == null)
                return xCoordinates;
            for (int i = 0; i < ProfileDataset.Manholes.Count; i++)
                xCoordinates.Add(MainViewPort.ConvertToDeviceX(ProfileDataset.Manholes[i].FixUpX));
            return xCoordinates;
        }

        protected virtual void DrawRow(ISimpleDrawer simpleDrawer, IProfileTableRow row, RowBodyDrawingContext currentRowContext)
        {
            // One cell between each pair of neighbours. For example, 4 manholes give 3 cells. With
            // 0 or 1 manholes the count is −1 or 0 and nothing is drawn.
            int cellCount = currentRowContext.TableXCoordinates.Count - 1;
            for (int cellIndex = 0; cellIndex < cellCount; cellIndex++)
            {
                Rectangle cellRect = CreateUsualCellRectangle(cellIndex, currentRowContext);
                DrawCellFrame(simpleDrawer, cellRect, currentRowContext.Settings.CellSetting);
                // When a row has fewer items than there are cells, the extra cells are framed but
                // left empty.
                if (cellIndex < row.Count)
                    DrawCellContent(simpleDrawer, cellRect, GenerateCellString(row[cellIndex], currentRowContext.Settings),
                        currentRowContext.Settings);
            }
        }

        protected Rectangle CreateUsualCellRectangle(int cellIndex, RowBodyDrawingContext currentRowContext)
        {
            List<int> xCoordinates = currentRowContext.TableXCoordinates;
            // The cell's edges are the two neighbouring manhole x values, so they follow the
            // manhole order even if x decreases.
            return Rectangle.FromLTRB(xCoordinates[cellIndex], currentRowContext.RowTop, xCoordinates[cellIndex + 1],
                currentRowContext.RowTop + currentRowContext.RowHeight);
        }

        /// <summary>
        /// From the last manhole to the end of the table; empty when the last manhole is at or past it.
        /// </summary>
        protected Rectangle CreateLastManholeCellRectangle(RowBodyDrawingContext currentRowContext)
        {
            List<int> xCoordinates = currentRowContext.TableXCoordinates;
            if (xCoordinates.Count == 0)
                return Rectangle.Empty;
            int left = xCoordinates[xCoordinates.Count - 1];
            // Returns an empty rectangle when there are no manholes or the last one lies at or
            // right of the table edge, and the frame and content helpers skip empty rectangles.
            if (left >= currentRowContext.TableRight)
                return Rectangle.Empty;
            return Rectangle.FromLTRB(left, currentRowContext.RowTop, currentRowContext.TableRight,
                currentRowContext.RowTop + currentRowContext.RowHeight);
        }
    }
}
