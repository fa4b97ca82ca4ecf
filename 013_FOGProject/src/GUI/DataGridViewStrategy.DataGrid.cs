/*
 * Wraps a DataGridView whose columns carry their definitions in Tag. It handles edited-text
 * parsing, data errors, combo-box contents, selection queries and teardown. DataGrid must be
 * assigned first, which records each column's FillWeight. Initialize must then run: it turns off
 * automatic columns, re-subscribes the CellParsing and DataError handlers, and fills combo columns
 * from lookups and then from plain data sources. Derived classes hook in through CanParse and
 * DoCustomDispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Common.Properties;
using FOG.Common;

namespace FOG.Project.GUI
{
    public abstract partial class DataGridViewStrategy : IDisposable
    {
        private DataGridView m_dataGrid;
        /// <summary>
        /// Holds each column's FillWeight as it was when DataGrid was assigned, indexed like
        /// DataGrid.Columns. It is null when no grid is set, and columns added later are not
        /// included.
        /// </summary>
        protected float[] m_columnWeigths;

        protected DataGridViewStrategy()
        {
            ColumnFactory = new DataGridViewColumnFactory();
        }

        ~DataGridViewStrategy()
        {
            Dispose(false);
        }

        public DataGridView DataGrid 
        {
            get
            {
                return m_dataGrid;
            }
            set
            {
                m_dataGrid = value;
                if (m_dataGrid != null)
                {
                    m_columnWeigths = new float[m_dataGrid.ColumnCount];
                    for (int i = 0; i <m_dataGrid.ColumnCount; i++)
                    {
                        m_columnWeigths[i] = m_dataGrid.Columns[i].FillWeight;
                    }
                }
                else
                {
                    m_columnWeigths = null;
                }
            }
        }

        protected DataGridViewColumnFactory ColumnFactory
        {
            get;
            set;
        }

        public virtual void Initialize()
        {
            DataGrid.AutoGenerateColumns = false;
            // Removing before adding keeps one subscription when Initialize runs more than once on
            // the same grid. Removing a handler that was never added does nothing.
            UnsubscribeFromPreviousEvents();
            SubscribeToEvents();
            // Lookup-backed columns are filled first. InitEnumDropDownContent then skips any
            // column with a non-null lookup, so no column is bound by both passes.
            UpdateExternalDependencies();
            InitEnumDropDownContent();
        }

        protected void UpdateExternalDependencies()
        {
            UpdateDropDownContent();
        }

        private void SubscribeToEvents()
        {
            this.DataGrid.CellParsing += new DataGridViewCellParsingEventHandler(DataGrid_CellParsing);
            this.DataGrid.DataError += new DataGridViewDataErrorEventHandler(DataGrid_DataError);
        }

        private void UnsubscribeFromPreviousEvents()
        {
            this.DataGrid.CellParsing -= new DataGridViewCellParsingEventHandler(DataGrid_CellParsing);
            this.DataGrid.DataError -= new DataGridViewDataErrorEventHandler(DataGrid_DataError);
        }

        private void DataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Shows the message on the row's error indicator and cancels the operation that raised
            // the error.
            DataGrid.Rows[e.RowIndex].ErrorText = e.Exception.Message;
            e.Cancel = true;
            //dont't throw exception, avoid call stack - of causes stack overflow
            e.ThrowException = false;
        }

        private void DataGrid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            try
            {
                // Returning here leaves ParsingApplied false, so the grid falls back to its own
                // parsing. The same happens when a column has no definition.
                if (!CanParse())
                    return;
                //if value of type matching the column definition - it's ok
                IFogSpecialObjectTableColumn column = GetColumnDefinition(e.ColumnIndex);
                if (column == null)
                {
                    return;
                }

                // A value already of the column's ValueType is accepted unchanged, for example an
                // int in an int column.
                if (column.ValueType.IsInstanceOfType(e.Value))
                {
                    e.ParsingApplied = true;
                    return;
                }
                // Any other value is treated as text. A non-string value makes this cast throw,
                // and the catch below reports it.
                string value = (string)e.Value;

                object result;
                if (column.TryParse(value, out result))
                {
                    e.Value = result;
                    e.ParsingApplied = true;
                }
                else
                {
                    // With ParsingApplied false, the grid attempts its own conversion of the text.
                    e.ParsingApplied = false;
                }
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(DataGrid, ex);
            }
        }

        protected virtual bool CanParse()
        {
            return true;
        }

        protected IFogSpecialObjectTableColumn GetColumnDefinition(int columnIndex)
        {
            // Indexes outside the column range, such as -1 for the row header, yield null instead
            // of throwing.
            if (columnIndex < 0 || columnIndex >= DataGrid.Columns.Count)
            {
                return null;
            }
            return GetColumnDefinition(DataGrid.Columns[columnIndex]);
        }

        protected IFogSpecialObjectTableColumn GetColumnDefinition(DataGridViewColumn column)
        {
            if (column == null)
            {
                return null;
            }
            return column.Tag as IFogSpecialObjectTableColumn;
        }

        public int SelectedRowIndex
        {
            get
            {
                if (DataGrid.SelectedCells.Count > 0)
                {
                    // Uses the first entry of SelectedCells, which need not be the current cell. A
                    // result of -1 means nothing is selected.
                    return DataGrid.SelectedCells[0].RowIndex;
                }
                return -1;
            }
        }


        public IEnumerable<int> SelectedRowIndices
        {
            get
            {
                // A HashSet collapses several selected cells of one row into a single index. The
                // order of the indices is unspecified.
                HashSet<int> result = new HashSet<int>();

                for (int i = 0; i < DataGrid.SelectedCells.Count; i++)
                {
                    result.Add(DataGrid.SelectedCells[i].RowIndex);
                }
                return result;
            }
        }

        public int SelectedColumnIndex
        {
            get
            {
                if (DataGrid.SelectedCells.Count > 0)
                {
                    return DataGrid.SelectedCells[0].ColumnIndex;
                }
                return -1;
            }
        }

        public int VisibleRowCount
        {
            get
            {
                return DataGrid.Rows.GetRowCount(DataGridViewElementStates.Visible);
            }
        }

        public int AllRowCount
        {
            get
            {
                return DataGrid.Rows.Count;
            }
        }

        public void SelectCell(int rowIndex, int columnIndex)
        {
            // Negative indexes, such as the -1 from SelectedRowIndex, are ignored.
            if (rowIndex < 0 || columnIndex < 0)
                return;
            DataGrid.Rows[rowIndex].Cells[columnIndex].Selected = true;
        }

        public void FocusOnRow(int rowIndex)
        {
            // Clears the old selection so that only this row stays selected, then makes its first
            // cell current. rowIndex must be a valid row.
            DataGrid.ClearSelection();

            DataGrid.Rows[rowIndex].Selected = true;
            DataGrid.Focus();
            DataGrid.CurrentCell = DataGrid.Rows[rowIndex].Cells[0];
        }

        public IFogTableColumnLookupInitializer LookupInitializer { get; set; }
        protected void UpdateDropDownContent()
        {
            foreach (DataGridViewColumn column in DataGrid.Columns)
            {
                if (column is DataGridViewComboBoxColumn)
                {
                    var fogColumn = GetColumnDefinition(column);
                    if (fogColumn == null)
                    {
                        continue;
                    }
                    var lookupColumn = fogColumn as IFogSpecialObjectTableColumnWithLookup; ;
                    if (lookupColumn != null && lookupColumn.Lookup != null)
                    {

                        // Any combo column with a lookup requires LookupInitializer, and without
                        // it this loop throws.
                        if (LookupInitializer == null)
                        {
                            throw new Exception("Lookup initialized is required but is not specified");
                        }
                        LookupInitializer.Initialize(lookupColumn);

                        var lookupList = lookupColumn.Lookup.CreateLookupList().ToList();
                        // For a lookup returning A and B, the list becomes NULL_TEXT, A, B.
                        lookupList.Insert(0, FOG.Common.Properties.Resources.NULL_TEXT);
                        //Due to error in sample in manual for 9.3 RC1, bind content manually
                        (column as DataGridViewComboBoxColumn).DataSource = lookupList;

                        // A null cell displays as NULL_TEXT, and choosing NULL_TEXT stores null
                        // back to the source.
                        column.DefaultCellStyle.DataSourceNullValue = null;
                        column.DefaultCellStyle.NullValue = Resources.NULL_TEXT;
                        column.CellTemplate.Style.NullValue = Resources.NULL_TEXT;
                    }
                }
            }
        }

        private void InitEnumDropDownContent()
        {
            foreach (DataGridViewColumn column in DataGrid.Columns)
            {
                if (column is DataGridViewComboBoxColumn)
                {
                    var fogColumn = GetColumnDefinition(column);
                    if (fogColumn == null)
                    {
                        continue;
                    }
                    var listColumn = fogColumn as IFogSpecialObjectTableColumnWithDataSource; ;
                    // Binds the column's own data source only when it has no active lookup,
                    // leaving lookup-filled columns untouched.
                    if (listColumn != null && !(fogColumn is IFogSpecialObjectTableColumnWithLookup && (fogColumn as IFogSpecialObjectTableColumnWithLookup).Lookup != null))
                    {
                        (column as DataGridViewComboBoxColumn).DataSource = listColumn.DataSource;
                        (column as DataGridViewComboBoxColumn).ValueMember = listColumn.ValueMember;
                        (column as DataGridViewComboBoxColumn).DisplayMember = listColumn.DisplayMember;
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            // DoCustomDispose runs before DataGrid is cleared, so derived classes can still reach
            // the grid when disposing.
            DoCustomDispose(disposing);
            if (disposing)
            {
                if (DataGrid != null)
                {
                    DataGrid.CellParsing -= new DataGridViewCellParsingEventHandler(DataGrid_CellParsing);
                    DataGrid.DataError -= new DataGridViewDataErrorEventHandler(DataGrid_DataError);
                }
                DataGrid = null;
                GC.SuppressFinalize(this);
            }

        }

        protected virtual void DoCustomDispose(bool disposing)
        {
        }

        public void ClearAll()
        {
            // Wraps the cleanup in BeginInit and EndInit so the grid defers its updates until the
            // finally block. Clearing the data source empties a bound grid, and Rows.Clear handles
            // an unbound grid, since Rows.Clear is not allowed while a data source is set.
            try
            {
                ((ISupportInitialize)this.DataGrid).BeginInit();

                //clean up
                if (this.DataGrid.DataSource != null)
                {
                    this.DataGrid.DataSource = null;
                }
                else
                {
                    this.DataGrid.Rows.Clear();
                }
                this.DataGrid.Columns.Clear();
            }
            finally
            {
                ((ISupportInitialize)this.DataGrid).EndInit();
            }
        }

    }
}
