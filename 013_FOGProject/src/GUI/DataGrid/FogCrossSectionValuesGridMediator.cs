/*
 * Connects a cross-section value grid with its add, delete, move-up and move-down buttons.
 * `Initialize` wires grid and button events, and `UpdateValuesForCurrentFormat` sets the current
 * item and layout and refills the grid. Each edit (add, delete, move or paste) is run through
 * `CommandEngine` as a command on `CurrentCrossSection`, and no edit happens while that is null.
 * Button enabled states are recomputed from the grid selection. Row-value changes are forwarded to
 * listeners except while a new vertex is being added.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.CrossingSection;
using FOG.Project.SpecificObjects.TabularCommon.Commands;

namespace FOG.Project.GUI.DataGrid
{
    public class FogCrossSectionValuesGridMediator
    {
        /// <summary>
        /// Set only for the duration of the add command, so `OnRowValueChanged` drops the change
        /// events the add produces.
        /// </summary>
        private bool m_isNewValueInitializing;

        public FogSpecialObjectTableValuesGridStrategy GridStrategy { get; set; }

        public Button MoveDownButton { get; set; }

        public Button MoveUpButton { get; set; }

        public Button DeleteSelectedButton { get; set; }

        public Button AddButton { get; set; }

        public IDoCommandEngine CommandEngine { get; set; }

        /// <summary>
        /// Null until `UpdateValuesForCurrentFormat` is called; every edit path checks it and does
        /// nothing while it is null.
        /// </summary>
        public IFogTableBasedSpecialItem CurrentCrossSection { get; private set; }

        public IFogSpecialObjectTableLayout DataFormat { get; private set;  }

        /// <summary>
        /// Call once, after `GridStrategy`, all four buttons and `CommandEngine` are set. Calling
        /// it again adds every handler a second time, and each click then runs its command twice.
        /// </summary>
        public void Initialize()
        {
            GridStrategy.Initialize();

            GridStrategy.DataGrid.SelectionChanged += DataGridOnSelectionChanged;
            GridStrategy.RowValueChanged += OnRowValueChanged;
            GridStrategy.PasteFromClipboard += OnPasteFromClipboardToGrid;
            MoveDownButton.Click += MoveDownButtonOnClick;
            MoveUpButton.Click += MoveUpButtonOnClick;
            AddButton.Click += AddButtonOnClick;
            DeleteSelectedButton.Click += DeleteSelectedButtonOnClick;
        }

        public event EventHandler RowValueChanged;

        private void OnRowValueChanged(object sender, EventArgs e)
        {
            if (m_isNewValueInitializing)
            { // when adding new value vertex
                return;
            }

            // Copying the delegate to a local keeps a listener that unsubscribes between the null
            // check and the call from causing a null invocation.
            var handler = RowValueChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        private void DeleteSelectedButtonOnClick(object sender, EventArgs eventArgs)
        {
            DeleteSelectedCoordinate();
        }

        private void DeleteSelectedCoordinate()
        {
            // Uses the row of the current cell, so a focused cell is enough to pick the row to
            // delete.
            var selectedCell = GridStrategy.DataGrid.CurrentCell;
            if (selectedCell != null)
            {
                DeleteVertex(selectedCell.RowIndex, true);
            }
        }

        private void DeleteVertex(int selectedRowIndex, bool scaling)
        {
            if (CurrentCrossSection != null)
            {
                CommandEngine.DoCommand(new FogRemoveCrossSectionVertexCommand(selectedRowIndex, CurrentCrossSection), scaling);
            }
        }

        private void AddButtonOnClick(object sender, EventArgs eventArgs)
        {
            // Adds a point at (0, 0); the command decides where it goes in the table.
            AddVertex(0d, 0d, true);
        }

        private void AddVertex(double xOrH, double yOrW, bool scaling)
        {
            // The flag brackets the command so that value-change events raised while the command
            // runs are not forwarded.
            m_isNewValueInitializing = true;
            if (CurrentCrossSection != null)
            {
                CommandEngine.DoCommand(new FogAddCrossSectionVertexCommand(new FogCrossSectionTablePoint(xOrH, yOrW), CurrentCrossSection), scaling);
            }
            m_isNewValueInitializing = false;
        }

        private void MoveUpButtonOnClick(object sender, EventArgs eventArgs)
        {
            try
            {
                // Moves the selected row up by one: row 3 is moved to index 2, and the cell in the
                // same column on row 2 is then selected so the selection follows the point. Row 0
                // has no row above and is ignored. Any exception is shown to the user with its
                // full text.
                var currentIndex = GridStrategy.SelectedRowIndex;
                var selectedColumnIndex = GridStrategy.SelectedColumnIndex;
                var previousIndex = currentIndex - 1;
                if (currentIndex > 0)
                {
                    ChangeVertexPosition(currentIndex, previousIndex, false);
                    GridStrategy.DataGrid.Rows[previousIndex].Cells[selectedColumnIndex].Selected = true;
                    UpdateTableButtonsEnabledState();
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowErrorMessage(GridStrategy.DataGrid.FindForm(), ex.ToString());
            }
        }

        private void MoveDownButtonOnClick(object sender, EventArgs eventArgs)
        {
            try
            {
                var currentIndex = GridStrategy.SelectedRowIndex;
                var selectedColumnIndex = GridStrategy.SelectedColumnIndex;
                var nextIndex = currentIndex + 1;
                // With 5 visible rows `maxIndex` is 4, so row 4 cannot move down while row 2 moves
                // to 3.
                var maxIndex = GridStrategy.VisibleRowCount - 1;
                if (currentIndex < maxIndex)
                {
                    ChangeVertexPosition(currentIndex, nextIndex, false);
                    GridStrategy.DataGrid.Rows[nextIndex].Cells[selectedColumnIndex].Selected = true;
                    UpdateTableButtonsEnabledState();
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowErrorMessage(GridStrategy.DataGrid.FindForm(), ex.ToString());
            }
        }

        /// <summary>
        /// Public so other code can reorder points. No bounds check is done here; the indexes go to
        /// the command as given.
        /// </summary>
        public void ChangeVertexPosition(int originIndex, int destinationIndex, bool scaling)
        {
            if (CurrentCrossSection != null)
            {
                CommandEngine.DoCommand(new FogChangeTablePointIndexCommand(originIndex, destinationIndex, CurrentCrossSection), scaling);
            }
        }

        private void DataGridOnSelectionChanged(object sender, EventArgs eventArgs)
        {
            UpdateTableButtonsEnabledState();
        }

        private void UpdateTableButtonsEnabledState()
        {
            var dataGridView = GridStrategy.DataGrid;
            // The enabled state comes from the row of the first selected cell, or -1 when nothing
            // is selected, which disables move and delete. For example, with 4 visible rows and
            // row 3 selected, down is disabled and up is enabled. Add is always enabled.
            var visibleRowsCount = dataGridView.Rows.GetRowCount(DataGridViewElementStates.Visible);
            var selectedRowIndex = dataGridView.SelectedCells.Count > 0 ? dataGridView.SelectedCells[0].RowIndex : -1;

            MoveDownButton.Enabled = selectedRowIndex > -1 && selectedRowIndex < visibleRowsCount - 1;
            MoveUpButton.Enabled = selectedRowIndex > 0;
            DeleteSelectedButton.Enabled = selectedRowIndex > -1;
            AddButton.Enabled = true;
        }

        public void UpdateValuesForCurrentFormat(IFogTableBasedSpecialItem specialObject, IFogSpecialObjectTableLayout dataFormat)
        {
            // Order matters here: the columns are rebuilt for the new layout before the rows are
            // refilled, and then the buttons are updated. The cast throws if the item is not an
            // `IFogTableBasedSpecialObject`.
            CurrentCrossSection = specialObject;
            DataFormat = dataFormat;
            GridStrategy.UpdateValueTableColumns(DataFormat);
            GridStrategy.RefillTableRows((IFogTableBasedSpecialObject)CurrentCrossSection);
            UpdateTableButtonsEnabledState();
        }

        private void OnPasteFromClipboardToGrid(object sender, PasteToGridEventArgs args)
        {
            // A replace removes the pasted-over range first; otherwise the parsed rows are added
            // at the start position.
            if (args.IsReplace) {
                ReplaceWithValuesFromClipboard(args.Rows, args.StartPosition, args.EndPosition);
                return;
            }
            AppendValuesFromClipboardFromPoistion(args.Rows, args.StartPosition);
        }

        private void AppendValuesFromClipboardFromPoistion(string[] stringRows, int firstNewPosition)
        {
            // Nothing happens when there is no cross-section or when no line parses.
            if (CurrentCrossSection == null) {
                return;
            }
            var parsedPoints = ParsePoints(stringRows);
            if (parsedPoints.Length == 0) {
                return;
            }
            AppendOrInsertNewPoints(firstNewPosition, parsedPoints);
        }

        private void AppendOrInsertNewPoints(int firstNewPosition, IFogCrossSectionTablePoint[] newTablePoints)
        {
            // A start inside the existing points inserts there; a start at or past the point count
            // appends. For example, with 5 points, pasting 2 points at position 2 inserts them and
            // focuses row 3, while pasting at position 5 appends them and focuses row 6.
            if (firstNewPosition < CurrentCrossSection.TableValues.PointCount)
            {
                CommandEngine.DoCommand(new FogInsertTablePointsCommand(firstNewPosition, newTablePoints, CurrentCrossSection), true);
            }
            else
            {
                CommandEngine.DoCommand(new FogAddTablePointsCommand(newTablePoints, CurrentCrossSection), true);
            }
            GridStrategy.FocusOnRow(firstNewPosition + newTablePoints.Length - 1);
        }

        private IFogCrossSectionTablePoint[] ParsePoints(IEnumerable<string> stringRows)
        {
            var result = new List<IFogCrossSectionTablePoint>();
            foreach (var stringLine in stringRows)
            {
                // Each line gets a fresh value from the table's own factory and is kept only if
                // the layout accepts the line. Rejected lines are dropped without notice, so 3
                // lines with one bad line give 2 points.
                IFogCrossSectionTablePoint newValue =
                    (IFogCrossSectionTablePoint)CurrentCrossSection.TableValues.CreateNewValue();
                if (DataFormat.TryUpdateRowWithParsedValues((IFogTableBasedSpecialObject)CurrentCrossSection, newValue,
                    stringLine))
                {
                    result.Add(newValue);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// The end is clamped to the last point index before removing the inclusive range; for example, start
        /// 1 and end 3 remove 3 points. The removal passes false for scaling, the re-add passes
        /// true. Parsed points are inserted even when none parsed.
        /// </summary>
        private void ReplaceWithValuesFromClipboard(IEnumerable<string> stringRows, int firstNewPosition, int lastPosition)
        {
            if (CurrentCrossSection == null){
                return;
            }
            // Parsing happens before the removal, while the table still holds its original points.
            var parsedPoints = ParsePoints(stringRows);
            lastPosition = Math.Min(lastPosition, CurrentCrossSection.TableValues.PointCount - 1);
            CommandEngine.DoCommand(
                new FogRemoveTablePointsCommand(firstNewPosition, lastPosition - firstNewPosition + 1, CurrentCrossSection),
                false);
            AppendOrInsertNewPoints(firstNewPosition, parsedPoints);
        }
    }
}
