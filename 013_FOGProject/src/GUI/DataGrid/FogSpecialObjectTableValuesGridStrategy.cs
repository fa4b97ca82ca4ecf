/*
 * Binds a DataTable through a BindingSource to the grid and keeps it in step with a table-based
 * special object. UpdateValueTableColumns builds grid and table columns from a layout, and
 * RefillTableRows then loads one row per point through the layout's GetValue. User edits flow back
 * through CellValueChanged, which writes accepted values with SetValue, rereads all cells when
 * values are interconnected, and raises RowValueChanged. A guard flag stops that handler from
 * writing back while rows are being reloaded. Ctrl+V or Shift+Insert turns the clipboard lines and
 * the current selection into a PasteToGridEventArgs raised as PasteFromClipboard, and subscribers
 * carry out the actual change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.GUI.DataGrid
{
    public sealed class FogSpecialObjectTableValuesGridStrategy : DataGridViewStrategy
    {
        /// <summary>
        /// Object whose points the rows show; grid row index i is passed to the layout as point
        /// index i.
        /// </summary>
        private IFogTableBasedSpecialObject SelectedSpecialObject { get; set; }
        /// <summary>
        /// Backing table; its columns are created from a name only, so each has type string.
        /// </summary>
        private DataTable m_dataTable;
        private BindingSource m_bindingSource;
        /// <summary>
        /// Layout that reads, compares and writes point values; set by UpdateValueTableColumns.
        /// </summary>
        private IFogSpecialObjectTableLayout DataFormat { get; set; }
        /// <summary>
        /// Column definitions indexed like the grid columns, so the reload loops can map grid
        /// column j to its layout column.
        /// </summary>
        private IFogSpecialObjectTableColumn[] m_columnDefinitions;

        /// <summary>
        /// True while rows are being reloaded; CellValueChanged ignores changes then so loaded
        /// values are not written back into the object.
        /// </summary>
        private bool IsNewRowInitializingInProcess { get; set; }

        /// <summary>
        /// Handlers are removed before being added so that calling Initialize again leaves one
        /// subscription each. The chain is table, then BindingSource, then grid; the reload methods
        /// suspend and restore this chain.
        /// </summary>
        public override void Initialize()
        {
            // Enable editing and validation
            DataGrid.CausesValidation = true;
            DataGrid.ShowCellErrors = true;
            DataGrid.MultiSelect = true;

            DataGrid.CellValueChanged -= DataGrid_CellValueChanged;
            DataGrid.CellValueChanged += DataGrid_CellValueChanged;

            DataGrid.CellLeave -= DataGridOnCellLeave;
            DataGrid.CellLeave += DataGridOnCellLeave;

            DataGrid.DataError -= DataGridOnDataError;
            DataGrid.DataError += DataGridOnDataError;
            
            DataGrid.KeyDown -= DataGridOnKeyDown;
            DataGrid.KeyDown += DataGridOnKeyDown;

            m_dataTable = new DataTable();
            m_bindingSource = new BindingSource {DataSource = m_dataTable};
            this.DataGrid.DataSource = m_bindingSource;
        }

        private void DataGridOnKeyDown(object sender, KeyEventArgs e)
        {
            // && binds tighter than ||, so this is Ctrl+V or Shift+Insert.
            var needsPaste = e.Control && (e.KeyCode == Keys.V) ||
                             e.Shift && (e.KeyCode == Keys.Insert);
            if (needsPaste)
            {
                var args = DeriveUserPasteRequestFromGridSelection();
                // An empty or blank clipboard gives no lines, and then no event is raised.
                if ((args.Rows.Length > 0))
                {
                    OnPasteFromClipboard(args);
                }
            }
        }

        /// <summary>
        /// Splits the clipboard text into nonempty lines and picks the target from the selection;
        /// only rows whose every cell is selected count as selected rows.
        /// </summary>
        private PasteToGridEventArgs DeriveUserPasteRequestFromGridSelection()
        {
            var result = new PasteToGridEventArgs {Rows = Clipboard.GetText().Split(new[] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries)};
            var completelySelectedRows = new SortedSet<int>(DataGrid.SelectedCells.Cast<DataGridViewCell>()
                .GroupBy(cell => cell.RowIndex)
                .Where(group => group.Count() == DataGrid.ColumnCount)
                .Select(group => group.Key));
            // No whole row selected: insert below the first selected cell's row, or at the end
            // when nothing is selected. Example: a cell in row 3 gives start 4.
            if (completelySelectedRows.Count == 0)
            {
                result.IsReplace = false;
                result.StartPosition = DataGrid.SelectedCells.Count > 0 ? DataGrid.SelectedCells[0].RowIndex + 1 : DataGrid.RowCount;
                return result;
            }

            // Whole rows that are not contiguous: insert at the lowest. Rows 2 and 5 give 5 - 2 =
            // 3, not 2 - 1 = 1, so the start is 2.
            if (completelySelectedRows.Max - completelySelectedRows.Min != completelySelectedRows.Count - 1)
            {
                result.IsReplace = false;
                result.StartPosition = completelySelectedRows.Min;
                return result;
            }

            // Contiguous whole rows are replaced: rows 2, 3 and 4 give 4 - 2 = 2 = 3 - 1, so rows
            // 2 to 4 are replaced.
            result.IsReplace = true;
            result.StartPosition = completelySelectedRows.Min;
            result.EndPosition = completelySelectedRows.Max;
            return result;
        }

        public event EventHandler<PasteToGridEventArgs> PasteFromClipboard;
        private void OnPasteFromClipboard(PasteToGridEventArgs eventArgs)
        {
            PasteFromClipboard?.Invoke(this, eventArgs);
        }

        private void DataGridOnDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only commit errors that carry an exception are shown; other data errors get no
            // message here.
            if (null != e.Exception)
            {
                if (e.Context == DataGridViewDataErrorContexts.Commit)
                {
                    DataGrid.FindForm().ShowWarningMessage(e.Exception.Message);
                }
            }
        }

        private void DataGridOnCellLeave(object sender, DataGridViewCellEventArgs dataGridViewCellEventArgs)
        {
            // Leaving a cell commits its edit, so the value reaches CellValueChanged as soon as
            // the user moves on; format errors get a warning, any other error an unknown-error
            // message.
            try
            {
                DataGrid.EndEdit(DataGridViewDataErrorContexts.Commit);
            }
            catch (FormatException e)
            {
                DataGrid.FindForm().ShowWarningMessage(e.Message);
            }
            catch (Exception e)
            {
                DataGrid.FindForm().ShowUnknownErrorMessage(e);
            }
        }

        public event EventHandler RowValueChanged;

        private void OnRowValueChanged()
        {
            RowValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Parsing is possible only once RefillTableRows has set an object.
        /// </summary>
        protected override bool CanParse()
        {
            return null != SelectedSpecialObject;
        }

        private void DataGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Changes raised while rows are reloaded come from the code, not the user.
                if (IsNewRowInitializingInProcess) { return; }
                if (null == SelectedSpecialObject) { return; }
                var column = GetColumnDefinition(e.ColumnIndex);
                var newCellValue = DataGrid[e.ColumnIndex, e.RowIndex].Value;
                // Writes only when the layout reports the value as different, so an unchanged cell
                // triggers no refresh.
                if (DataFormat.IsNewValue(SelectedSpecialObject, e.RowIndex, column, newCellValue))
                {
                    DataFormat.SetValue(SelectedSpecialObject, e.RowIndex, column, newCellValue);
                    UpdateSelectedItem();
                }
            }
            catch (Exception exception)
            {
                // The message is shown first, then the cell is set back to the value the object
                // still holds; a failure while restoring is reported on its own.
                DataGrid.ShowErrorMessage(exception.Message);
                // Reset modified cell to not modified state
                try
                {
                    var column = GetColumnDefinition(e.ColumnIndex);;
                    var newCellValue = DataFormat.GetValue(SelectedSpecialObject, e.RowIndex, column);
                    DataGrid[e.ColumnIndex, e.RowIndex].Value = newCellValue;
                }
                catch (Exception innerException)
                {
                    DataGrid.ShowUnknownErrorMessage(innerException);
                }
            }
        }

        /// <summary>
        /// Remembers the selected cell before any reload and reselects it afterwards, but only if
        /// its row index is still below the row count.
        /// </summary>
        private void UpdateSelectedItem()
        {
            var selectedRowIndex = SelectedRowIndex;
            var selectedColumnIndex = SelectedColumnIndex;

            // Interconnected values mean one edit can change other cells, so every cell is reread
            // from the object.
            if (DataFormat.ContainsInterconnectedValues)
            {
                UpdateTableValues();
            }

            OnRowValueChanged();

            if (selectedRowIndex < DataGrid.Rows.Count && selectedColumnIndex >= 0)
            {
                DataGrid.Rows[selectedRowIndex].Cells[selectedColumnIndex].Selected = true;
            }
        }

        /// <summary>
        /// Needs UpdateValueTableColumns first, as it reads DataFormat and m_columnDefinitions. A
        /// null object or null TableValues leaves the table empty. Example: PointCount 3 with 2
        /// columns makes 3 rows, each filled by 2 GetValue calls with point index i.
        /// </summary>
        public void RefillTableRows(IFogTableBasedSpecialObject specialObject)
        {
            SelectedSpecialObject = specialObject;
            // The earlier flag value is restored at the end rather than set to false, so a reload
            // nested in another keeps the outer guard on.
            var previousInsertionState = IsNewRowInitializingInProcess;
            IsNewRowInitializingInProcess = true;
            // The grid is detached and the binding source and table suspended so added rows raise
            // no change notifications one by one; all of these are resumed below.
            DataGrid.DataSource = null;
            m_bindingSource.SuspendBinding();
            m_bindingSource.RaiseListChangedEvents = false;
            m_dataTable.BeginLoadData();
            m_dataTable.Rows.Clear();
            var firstParameterSet = specialObject?.TableValues;
            if (null != firstParameterSet)
            {
                for (int i = 0; i < firstParameterSet.PointCount; i++)
                {
                    DataRow row = m_dataTable.NewRow();
                    row.BeginEdit();
                    for (int j = 0; j < DataGrid.ColumnCount; j++)
                    {
                        var column = m_columnDefinitions[j];
                        if (null != column)
                        {
                            row[column.Name] = DataFormat.GetValue(SelectedSpecialObject, i, column);
                        }
                    }

                    row.EndEdit();
                    m_dataTable.Rows.Add(row);
                }
            }
            m_dataTable.EndLoadData();
            m_bindingSource.RaiseListChangedEvents = true;
            m_bindingSource.ResumeBinding();
            // ResetBindings(false) makes bound controls reread the whole list, since list change
            // events were off while loading.
            m_bindingSource.ResetBindings(false);
            DataGrid.DataSource = m_bindingSource;
            // Sorting is turned off because row index i is used as point index i; a sorted view
            // would send edits to the wrong point.
            foreach (var columnObject in DataGrid.Columns)
            {
                var column = (DataGridViewColumn) columnObject;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            IsNewRowInitializingInProcess = previousInsertionState;
        }
        
        /// <summary>
        /// Rewrites every cell of the existing rows in place from the object, with the same guard
        /// and suspend steps as RefillTableRows; the row count stays as it is.
        /// </summary>
        private void UpdateTableValues()
        {
            var previousInsertionState = IsNewRowInitializingInProcess;
            IsNewRowInitializingInProcess = true;
            DataGrid.DataSource = null;
            m_bindingSource.SuspendBinding();
            m_bindingSource.RaiseListChangedEvents = false;
            m_dataTable.BeginLoadData();
            for (int i = 0; i < m_dataTable.Rows.Count; i++)
            {
                var row = m_dataTable.Rows[i];
                for (int j = 0; j < DataGrid.ColumnCount; j++)
                {
                    var column = m_columnDefinitions[j];
                    if (null != column)
                    {
                        row[column.Name] = DataFormat.GetValue(SelectedSpecialObject, i, column);
                    }
                }
            }

            m_dataTable.EndLoadData();
            m_bindingSource.RaiseListChangedEvents = true;
            m_bindingSource.ResumeBinding();
            m_bindingSource.ResetBindings(false);
            DataGrid.DataSource = m_bindingSource;
            IsNewRowInitializingInProcess = previousInsertionState;
        }

        /// <summary>
        /// Rebuilds columns for a new layout. AutoGenerateColumns is off so the grid keeps the
        /// factory-made columns and adds none from the table. Each DataColumn takes its
        /// definition's name, DataPropertyName binds the grid column to it, and FillWeight is
        /// stored for width restoring.
        /// </summary>
        public void UpdateValueTableColumns(IFogSpecialObjectTableLayout format)
        {
            DataFormat = format;
            DataGrid.AutoGenerateColumns = false;
            DataGrid.Columns.Clear();
            m_dataTable.Columns.Clear();
            m_columnWeigths = new float[format.Columns.Count()];
            m_columnDefinitions = new IFogSpecialObjectTableColumn[format.Columns.Count()];
            foreach (var column in format.Columns)
            {
                DataGrid.Columns.Add(ColumnFactory.CreateDataGridColumn(column));
            }

            for (int i = 0; i < DataGrid.ColumnCount; i++)
            {
                var column = GetColumnDefinition(i);
                m_columnDefinitions[i] = column;
                string name = column.Name;
                m_dataTable.Columns.Add(new DataColumn(name));
                DataGrid.Columns[i].DataPropertyName = name;
                m_columnWeigths[i] = DataGrid.Columns[i].FillWeight;
            }

            RestoreOriginalColumnWidthRatio();
        }

        /// <summary>
        /// Sets pixel widths from the stored fill weights, sharing the grid width, less a vertical
        /// scroll bar, among the columns. Example: 4 columns of weight 100 in a 400-pixel grid give
        /// 100 × 400 × 0.25 × 0.01 = 100 pixels each.
        /// </summary>
        private void RestoreOriginalColumnWidthRatio()
        {
            float baseEqualWidthFill = 1f / DataGrid.ColumnCount;
            var gridWidth = DataGrid.Width;
            if (DataGrid.ScrollBars == ScrollBars.Vertical || DataGrid.ScrollBars == ScrollBars.Both)
            {
                gridWidth -= SystemInformation.VerticalScrollBarWidth;
            }

            for (int i = 0; i < DataGrid.ColumnCount; i++)
            {
                // A grid narrower than its columns' least widths keeps them at their least width.
                DataGrid.Columns[i].Width = System.Math.Max(DataGrid.Columns[i].MinimumWidth,
                    (int) System.Math.Floor(m_columnWeigths[i] * gridWidth * baseEqualWidthFill * 0.01));
            }
        }
        
        /// <summary>
        /// Unsubscribing removes the grid's references to this strategy's handlers; the object and
        /// layout references are cleared even when not disposing.
        /// </summary>
        protected override void DoCustomDispose(bool disposing)
        {
            if (disposing)
            {
                if (null != DataGrid)
                {
                    DataGrid.CellValueChanged -= DataGrid_CellValueChanged;
                    DataGrid.CellLeave -= DataGridOnCellLeave;
                    DataGrid.DataError -= DataGridOnDataError;
                    DataGrid.KeyDown -= DataGridOnKeyDown;
                }
            }
            
            SelectedSpecialObject = null;
            DataFormat = null;
        }
    }
}
