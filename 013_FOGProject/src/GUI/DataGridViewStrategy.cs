/*
 * Gives typed access to a grid's selected rows, either as copies made through CreateCopy or as the
 * bound objects themselves. Both selection properties order rows by index, not by the order in
 * which they were selected. The generic part also binds a column to a property picked by an
 * expression. The non-generic part collects the descriptors stored in column tags and writes
 * binding data errors to debug output. FogCheckableItemsCollection stores CheckableItems keyed by
 * their Name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Collections;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Properties;
using Evdania.Logger;
using DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode;
using TextBox = System.Windows.Forms.TextBox;

namespace FOG.Project.GUI
{
    public abstract class DataGridViewStrategy<T> : DataGridViewStrategy
    {
        protected abstract T CreateCopy(T item);

        public ReadOnlyCollection<T> SelectedItemsCopy
        {
            get
            {
                // SelectedRows follows selection order, so the SortedList keyed by row index puts
                // the rows top to bottom; selecting row 5 and then row 2 yields rows 2 and 5.
                SortedList<int, DataGridViewRow> selectedRows = new SortedList<int, DataGridViewRow>();
                foreach (DataGridViewRow selectedRow in DataGrid.SelectedRows)
                    selectedRows.Add(selectedRow.Index, selectedRow);

                // Each DataBoundItem is cast to T and copied, and ToList builds the list right
                // away, so later selection changes do not alter the returned collection.
                return new ReadOnlyCollection<T>(selectedRows.Values.Cast<DataGridViewRow>().Select(selectedRow => CreateCopy((T)selectedRow.DataBoundItem)).ToList());
            }
        }

        public IEnumerable<T> SelectedItems
        {
            get
            {
                SortedList<int, DataGridViewRow> selectedRows = new SortedList<int, DataGridViewRow>();
                foreach (DataGridViewRow selectedRow in DataGrid.SelectedRows)
                    selectedRows.Add(selectedRow.Index, selectedRow);

                return new ReadOnlyCollection<T>(selectedRows.Values.Cast<DataGridViewRow>().Select(selectedRow =>(T) selectedRow.DataBoundItem).ToList());
            }
        }

        public IEnumerable<int> SelectedIndices
        {
            get
            {
                // Unlike the two properties above, these indices are not sorted and are evaluated
                // lazily, so each enumeration reads the selection as it is at that moment.
                return DataGrid.SelectedRows.Cast<DataGridViewRow>().Select(selectedRow => selectedRow.Index);
            }
        }

        /// <summary>
        /// DataPropertyName is set to the name CommonUtils.GetPropertyName takes from the
        /// expression, and Tag is set so that SpecialColumns reports this column.
        /// </summary>
        public void BindToColumn<TProperty>(DataGridViewColumn column, Expression<Func<T, TProperty>> propertyExpression, IFogSpecialObjectTableColumn columnBehavior)
        {
            column.DataPropertyName = CommonUtils.GetPropertyName(propertyExpression);
            column.ValueType = typeof (TProperty);
            column.Tag = columnBehavior;
        }
    }

    // DataGrid, parsing and disposal are in DataGridViewStrategy.DataGrid.cs.
    public abstract partial class DataGridViewStrategy
    {
        public List<IFogSpecialObjectTableColumn> SpecialColumns
        {
            get
            {
                var columns = new List<IFogSpecialObjectTableColumn>();
                foreach (DataGridViewColumn column in DataGrid.Columns)
                {
                    // Columns without a tag are skipped, but a tag of another type is still added,
                    // as null, because of the "as" cast.
                    if (column.Tag == null) continue;
                    columns.Add(column.Tag as IFogSpecialObjectTableColumn);
                }
                return columns;
            }
        }

        protected void BindingSourceBindingCompleteEventHandler(object sender, BindingCompleteEventArgs e)
        {
            // Only DataError completions are logged; Debug.WriteLine output appears only in debug
            // builds.
            if (e.BindingCompleteState != BindingCompleteState.DataError)
                return;

            Debug.WriteLine($"Data Error in '{e.Binding.PropertyName}' \t {e.ErrorText}");
        }
    }

    public class FogCheckableItemsCollection: IEnumerable<CheckableItem>
    {
        /// <summary>
        /// Adding a duplicate or null Name throws, as Dictionary.Add does; enumeration follows the
        /// dictionary's value order.
        /// </summary>
        IDictionary<string, CheckableItem> m_checkableItems = new Dictionary<string, CheckableItem>();

        public void Add(CheckableItem item)
        {
            m_checkableItems.Add(item.Name, item);
        }

        public void AddRange(params CheckableItem[] items)
        {
            foreach (CheckableItem item in items)
            {
                this.Add(item);
            }
        }

        /// <summary>
        /// Returns null for a missing key instead of throwing.
        /// </summary>
        public CheckableItem TryGetValue(string key)
        {
            CheckableItem result = null;
            m_checkableItems.TryGetValue(key, out result);
            return result;
        }

        public IEnumerator<CheckableItem> GetEnumerator()
        {
            return m_checkableItems.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }



}
