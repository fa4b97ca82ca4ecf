/*
 * Gives each cell of one combo-box column its own drop-down list, built from the row's bound item
 * by ComboListValuesExtractor. AssignDropDownListToCurrentCell returns early for negative row
 * indexes, other columns and rows whose bound item is not a TInstance, and sets a cell's
 * DataSource only while it is null, so each cell's list is built once. Text chosen or typed in the
 * editing combo box is also written into the current cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace FOG.Project.GUI.DataGrid
{
    public class TextEditableDataGridViewComboboxCellStrategy<TInstance, TValue> : DataGridViewComboBoxEditingControlBasedStrategy 
        where TInstance : class
    {
        public IEnumerable<TInstance> Instances { get; set; }
        public Func<TInstance, IEnumerable<TValue>> ComboListValuesExtractor { get; set; }
        public DataGridViewComboBoxColumn GridColumn { get; set; }

        public void AssignDropDownListToCurrentCell()
        {
            AssignDropDownListToCurrentCell(GridColumn.DataGridView.CurrentCell.RowIndex, GridColumn.DataGridView.CurrentCell.ColumnIndex);
        }

        public void AssignDropDownListToCurrentCell(int rowIndex, int columnIndex)
        {
            var grid = GridColumn.DataGridView;
            if (rowIndex < 0)
            {
                return;
            }

            if (columnIndex != GridColumn.Index)
            {
                return;
            }

            // Rows whose bound item is null or of another type get no list.
            if (!(grid.Rows[rowIndex].DataBoundItem is TInstance newTrecho))
            {
                return;
            }

            try
            {
                var comboboxCell = (DataGridViewComboBoxCell) grid.Rows[rowIndex].Cells[columnIndex];
                // A list already set is kept, so later changes to the row's item do not reach this
                // cell.
                if (null == comboboxCell.DataSource)
                {
                    comboboxCell.DataSource = ComboListValuesExtractor(newTrecho).ToList();
                }
            }
            catch (Exception e)
            {
                grid.Rows[rowIndex].ErrorText = e.Message;
            }
        }

        protected override void SelectNewTextInComboboxList(ComboBox sender, string text)
        {
            base.SelectNewTextInComboboxList(sender, text);
            // After the base handling, the text is written into the current cell's value.
            GridColumn.DataGridView.CurrentCell.Value = text;
        }
    }
}
