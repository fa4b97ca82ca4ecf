/*
 * Replaces the combo-box column's shared item list with the values the selector yields from the
 * given items, keeping the first of any duplicates in the order first seen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FOG.Project.GUI.DataGrid
{
    public class TextEditableDataGridViewComboboxColumnStrategy<TValue> : DataGridViewComboBoxEditingControlBasedStrategy
    {
        public DataGridViewComboBoxColumn GridColumn { get; set; }

        public void UpdateListWithExistingItems<T>(IEnumerable<T> items, Func<T, TValue> selector)
        {
            GridColumn.Items.Clear();
            // Duplicates are detected with TValue's default equality.
            var existingValues = new HashSet<TValue>();
            foreach (var item in items)
            {
                var value = selector(item);
                if (!existingValues.Contains(value))
                {
                    GridColumn.Items.Add(value);
                    existingValues.Add(value);
                }
            }
        }
    }
}
