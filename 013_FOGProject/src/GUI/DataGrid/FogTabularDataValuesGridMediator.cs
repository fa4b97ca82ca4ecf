/*
 * Connects the value grid and its Add, Delete, Move Up and Move Down buttons to the current
 * tabular item, turning each edit into a command run through CommandEngine.DoCommand.
 * UpdateValuesForCurrentFormat sets the item and layout, rebuilding grid columns before refilling
 * rows. Initialize needs GridStrategy and all four buttons set; it forwards the strategy's
 * RowValueChanged and turns its PasteFromClipboard requests into insert, append or
 * remove-then-insert commands. Button enabled states are recomputed whenever the grid selection
 * changes.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.TabularCommon.Commands;

namespace FOG.Project.GUI.DataGrid
{
    public class FogTabularDataValuesGridMediator
    {
        public FogSpecialObjectTableValuesGridStrategy GridStrategy { get; set; }
        public Button MoveDownButton { get; set; }
        public Button MoveUpButton { get; set; }
        public Button DeleteSelectedButton { get; set; }
        public Button AddButton { get; set; }

        public IDoCommandEngine CommandEngine { get; set; }

        /// <summary>
        /// Set only by UpdateValuesForCurrentFormat; no command is issued while it is null.
        /// </summary>
        public IFogTableBasedSpecialItem CurrentTabularItem { get; private set; }
        public IFogSpecialObjectTableLayout DataFormat { get; private set; }

        /// <summary>
        /// True while a new point is being added, so RowValueChanged raised during that time is not
        /// forwarded.
        /// </summary>
        private bool m_isNewValueInitializing;

        /// <summary>
        /// Handlers are removed before being added so repeated calls do not subscribe twice.
        /// </summary>
        public void Initialize()
        {
            GridStrategy.Initialize();
            GridStrategy.DataGrid.SelectionChanged -= DataGridOnSelectionChanged;
            GridStrategy.DataGrid.SelectionChanged += DataGridOnSelectionChanged;
            GridStrategy.RowValueChanged -= OnRowValueChanged;
            GridStrategy.RowValueChanged += OnRowValueChanged;
            GridStrategy.PasteFromClipboard -= OnPasteFromClipboardToGrid;
            GridStrategy.PasteFromClipboard += OnPasteFromClipboardToGrid;
            MoveDownButton.Click -= MoveDownButtonOnClick;
            MoveDownButton.Click += MoveDownButtonOnClick;
            MoveUpButton.Click -= MoveUpButtonOnClick;
            MoveUpButton.Click += MoveUpButtonOnClick;
            AddButton.Click -= AddButtonOnClick;
            AddButton.Click += AddButtonOnClick;
            DeleteSelectedButton.Click -= DeleteSelectedButtonOnClick;
            DeleteSelectedButton.Click += DeleteSelectedButtonOnClick;
        }

        public event EventHandler RowValueChanged;

        private void OnRowValueChanged(object sender, EventArgs e)
        {
            if (m_isNewValueInitializing)
            {
                return;
            }

            RowValueChanged?.Invoke(sender, e);
        }

        private void DeleteSelectedButtonOnClick(object sender, EventArgs eventArgs)
        {
            DeleteSelectedCoordinate();
        }
        
        /// <summary>
        /// Deletes the point of the current cell's row; with no current cell nothing happens.
        /// </summary>
        private void DeleteSelectedCoordinate()
        {
            var currentDataGridViewCell = GridStrategy.DataGrid.CurrentCell;
            if (null != currentDataGridViewCell)
            {
                var selectedRowIndex = currentDataGridViewCell.RowIndex;
                DeleteVertex(selectedRowIndex, true);
            }
        }

        private void DeleteVertex(int selectedRowIndex, bool scaling)
        {
            if (null != CurrentTabularItem)
            {
                var command = new FogRemoveTablePointCommand(selectedRowIndex, CurrentTabularItem);
                CommandEngine.DoCommand(command, scaling);
            }
        }
        private void AddButtonOnClick(object sender, EventArgs eventArgs)
        {
            AddNewVertex();
        }

        private void AddNewVertex()
        {
            // The flag is cleared in finally so a failing command cannot leave RowValueChanged
            // forwarding switched off.
            m_isNewValueInitializing = true;
            try
            {
                if (null != CurrentTabularItem)
                {
                    var newVertex = CurrentTabularItem.TableValues.CreateNewValue();
                    var fogAddTablePointCommand = new FogAddTablePointCommand(newVertex, CurrentTabularItem);
                    CommandEngine.DoCommand(fogAddTablePointCommand, false);
                }
            }
            finally
            {
                m_isNewValueInitializing = false;
            }
        }

        private void MoveUpButtonOnClick(object sender, EventArgs eventArgs)
        {
            try
            {
                var index = GridStrategy.SelectedRowIndex;
                var columnIndex = GridStrategy.SelectedColumnIndex;
                // Row 0 cannot move up. The cell is reselected at the new index so the selection
                // follows the moved row, and the button states are recomputed for it.
                if (index > 0)
                {
                    ChangeVertexPosition(index, index - 1, false);
                    GridStrategy.SelectCell(index - 1, columnIndex);
                    UpdateTableButtonsEnabledState();
                }
            }
            catch (Exception e)
            {
                GridStrategy.DataGrid.FindForm().ShowUnknownErrorMessage(e);
            }
        }

        private void MoveDownButtonOnClick(object sender, EventArgs eventArgs)
        {
            try
            {
                var index = GridStrategy.SelectedRowIndex;
                var columnIndex = GridStrategy.SelectedColumnIndex;
                var lastIndex = GridStrategy.VisibleRowCount - 1;
                // The last visible row cannot move down: with 5 rows lastIndex is 4, so only rows
                // 0 to 3 move.
                if (index < lastIndex)
                {
                    ChangeVertexPosition(index, index + 1, false);
                    GridStrategy.SelectCell(index + 1, columnIndex);
                    UpdateTableButtonsEnabledState();
                }
            }
            catch (Exception e)
            {
                GridStrategy.DataGrid.FindForm().ShowUnknownErrorMessage(e);
            }
        }

        public void ChangeVertexPosition(int originIndex, int destinationIndex, bool scaling)
        {
            if (null != CurrentTabularItem)
            {
                var moveCommand = new FogChangeTablePointIndexCommand(originIndex, destinationIndex, CurrentTabularItem);
                CommandEngine.DoCommand(moveCommand, scaling);
            }
        }

        private void DataGridOnSelectionChanged(object sender, EventArgs eventArgs)
        {
            UpdateTableButtonsEnabledState();
        }

        /// <summary>
        /// lastIndex holds the count of visible rows, not the last index. Example: 5 visible rows
        /// and the first selected cell in row 4 gives 4 &lt; 4 false, so Move Down is off while
        /// Move Up and Delete are on; with nothing selected the index is -1 and only Add is
        /// enabled.
        /// </summary>
        private void UpdateTableButtonsEnabledState()
        {
            var dataGrid = GridStrategy.DataGrid;
            var lastIndex = dataGrid.Rows.GetRowCount(DataGridViewElementStates.Visible);
            var selectedIndex = dataGrid.SelectedCells.Count > 0
                ? dataGrid.SelectedCells[0].RowIndex
                : -1;
            MoveDownButton.Enabled = selectedIndex > -1 && selectedIndex < lastIndex - 1;
            MoveUpButton.Enabled = selectedIndex > 0;
            DeleteSelectedButton.Enabled = selectedIndex > -1;
            AddButton.Enabled = true;
        }

        /// <summary>
        /// Columns must be rebuilt before rows are refilled, as RefillTableRows reads the new
        /// column definitions. The item is cast to IFogTableBasedSpecialObject, so an item that
        /// does not implement it throws here.
        /// </summary>
        public void UpdateValuesForCurrentFormat(IFogTableBasedSpecialItem specialObject, IFogSpecialObjectTableLayout dataFormat)
        {
            CurrentTabularItem = specialObject;
            DataFormat = dataFormat;
            GridStrategy.UpdateValueTableColumns(DataFormat);
            GridStrategy.RefillTableRows((IFogTableBasedSpecialObject) CurrentTabularItem);
        }

        private void OnPasteFromClipboardToGrid(object sender, PasteToGridEventArgs args)
        {
            // IsReplace is set only for a contiguous block of whole selected rows; otherwise the
            // lines go in at StartPosition.
            if (args.IsReplace)
            {
                ReplaceWithValuesFromClipboard(args.Rows, args.StartPosition, args.EndPosition);
            }
            else
            {
                AppendValuesFromClipboardFromPoistion(args.Rows, args.StartPosition);
            }
        }

        private void AppendValuesFromClipboardFromPoistion(string[] stringRows, int firstNewPosition)
        {
            if (null == CurrentTabularItem)
            {
                return;
            }

            // Nothing is done when no line parses.
            var newTablePoints = ParsePoints(stringRows);
            if (newTablePoints.Length == 0)
            {
                return;
            }

            AppendOrInsertNewPoints(firstNewPosition, newTablePoints);
        }

        private void AppendOrInsertNewPoints(int firstNewPosition, IFogSpecialTablePoint[] newTablePoints)
        {
            // A position inside the table inserts before that point, any later position appends.
            // Example: with 10 points, pasting 3 rows at 4 inserts and focuses row 6; at 10 it
            // appends and focuses row 12.
            if (firstNewPosition < CurrentTabularItem.TableValues.PointCount)
            {
                var command = new FogInsertTablePointsCommand(firstNewPosition, newTablePoints, CurrentTabularItem);
                CommandEngine.DoCommand(command, true);
            }
            else
            {
                var command = new FogAddTablePointsCommand(newTablePoints, CurrentTabularItem);
                CommandEngine.DoCommand(command, true);
            }

            GridStrategy.FocusOnRow(firstNewPosition + newTablePoints.Length - 1);
        }

        /// <summary>
        /// Each line fills a fresh value from CreateNewValue; lines the layout cannot parse are
        /// dropped, so the result may be shorter than the input.
        /// </summary>
        private IFogSpecialTablePoint[] ParsePoints(string[] stringRows)
        {
            var parsedTablePoints = new System.Collections.Generic.List<IFogSpecialTablePoint>();
            foreach (var textRow in stringRows)
            {
                var vertexToUpdate = CurrentTabularItem.TableValues.CreateNewValue();
                if (DataFormat.TryUpdateRowWithParsedValues((IFogTableBasedSpecialObject) CurrentTabularItem, vertexToUpdate, textRow))
                {
                    parsedTablePoints.Add(vertexToUpdate);
                }
            }
            return parsedTablePoints.ToArray();
        }

        private void ReplaceWithValuesFromClipboard(string[] stringRows, int firstNewPosition, int lastPosition)
        {
            if (null == CurrentTabularItem)
            {
                return;
            }

            var newTablePoints = ParsePoints(stringRows);
            // The end is clamped to the last point index. Selecting rows 2 to 4 gives a removal count
            // of 4 - 2 + 1 = 3.
            lastPosition = Math.Min(lastPosition, CurrentTabularItem.TableValues.PointCount - 1);
            // Removal and insertion run as two commands. The insert test reads the count after
            // removal, so replacing the last rows appends: with 5 points and rows 3 to 4, 2 are
            // removed, and 3 is not below the new count 3.
            var removalCommand = new FogRemoveTablePointsCommand(firstNewPosition, lastPosition - firstNewPosition + 1, CurrentTabularItem);
            CommandEngine.DoCommand(removalCommand, false);
            AppendOrInsertNewPoints(firstNewPosition, newTablePoints);
        }
    }
}
