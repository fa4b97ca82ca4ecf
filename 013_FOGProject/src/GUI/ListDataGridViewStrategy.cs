/*
 * Mirrors an item list into a sortable binding list shown in a data grid, and copies grid-side
 * adds, deletions and resets back to the original list by index. Derived classes supply the
 * original list. UpdateValues rebuilds the visible list from it, and the public add and remove
 * methods act on the visible list so the same sync handler runs. Listeners hear of every list
 * change through ListChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.ArcGisSystem.Containers;
using FOG.Interfaces;

namespace FOG.Project.GUI
{
    public abstract class ListDataGridViewStrategy<T> : DataGridViewStrategy<T>, IListDataGridViewStrategy<T>
        where T : class
    {
        public IObjectConstructorFactory<T> ConstructorFactory { get; set; }

        /// <summary>
        /// Must stay in the same order as VisualValuesList, since changes are copied across by
        /// index.
        /// </summary>
        protected abstract IList<T> OriginalValuesList { get; }

        protected SortableBindingList<T> VisualValuesList { get; }

        protected ListDataGridViewStrategy()
        {
            VisualValuesList = new SortableBindingList<T>
                                        {
                                            AllowNew = true,
                                            AllowRemove = true,
                                            AllowEdit = true
                                        };
            VisualValuesList.AddingNew += VisualValuesList_AddingNew;
            VisualValuesList.ListChanged += VisualValuesList_ListChanged;
        }

        public void UpdateValues()
        {
            // Detaching the grid first keeps it from reacting to the intermediate states of the
            // rebuild.
            DataGrid.DataSource = null;

            // The sync handler is off during the rebuild; otherwise Clear would raise Reset and
            // empty OriginalValuesList, and each Add would insert into the list being enumerated.
            VisualValuesList.ListChanged -= VisualValuesList_ListChanged;
            VisualValuesList.Clear();

            // With no original list, the grid is left without a data source.
            if (OriginalValuesList == null)
            {
                return;
            }

            foreach (T item in OriginalValuesList)
            {
                VisualValuesList.Add(item);
            }

            VisualValuesList.ListChanged += VisualValuesList_ListChanged;

            OnBeforeDataSourceUpdated();

            DataGrid.DataSource = VisualValuesList;
        }

        /// <summary>
        ///     Override this method to do something before the operation
        /// </summary>
        protected virtual void OnBeforeDataSourceUpdated()
        {
        }

        private void VisualValuesList_AddingNew(object sender, AddingNewEventArgs e)
        {
            // ConstructorFactory must be set before a new row is added through the grid or AddNew.
            e.NewObject = ConstructorFactory.CreateNewItem();
        }

        private void VisualValuesList_ListChanged(object sender, ListChangedEventArgs e)
        {
            try
            {
                switch (e.ListChangedType)
                {
                    case ListChangedType.ItemDeleted:
                        // Example: deleting grid row 2 removes index 2 from the original list,
                        // which holds only while both lists share the same order.
                        OriginalValuesList.RemoveAt(e.NewIndex);
                        break;
                    case ListChangedType.ItemAdded:
                        var itemToInsert = VisualValuesList[e.NewIndex];
                        OriginalValuesList.Insert(e.NewIndex, itemToInsert);
                        break;
                    case ListChangedType.Reset:
                        OriginalValuesList.Clear();
                        foreach (var item in VisualValuesList)
                        {
                            OriginalValuesList.Add(item);
                        }

                        break;
                    // Property edits need no copying because both lists hold the same item
                    // references; other change types are only reported.
                    default:
                        break;
                }

                // raise an event to notify the clients
                OnListChanged();
            }
            catch (Exception ex)
            {
                // Sync failures are shown in an error dialog with no owner window.
                CommonUtils.ShowUnknownErrorMessage(null, ex);
            }
        }

        public event EventHandler ListChanged;

        protected virtual void OnListChanged()
        {
            if (ListChanged != null)
            {
                ListChanged(this, EventArgs.Empty);
            }
        }

        public void Add(T item)
        {
            VisualValuesList.Add(item);
        }

        public void Insert(T item, int position)
        {
            VisualValuesList.Insert(position, item);
        }

        public void AddItems(IEnumerable<T> items)
        {
            foreach (var it in items)
            {
                Add(it);
            }
        }

        public void Remove(params T[] items)
        {
            foreach (var it in items)
            {
                VisualValuesList.Remove(it);
            }
        }

        public void RemoveAt(int position)
        {
            VisualValuesList.RemoveAt(position);
        }

        public void Remove(IEnumerable<int> indices)
        {
            // Indices are resolved to items before any removal, so earlier removals cannot shift
            // later positions; for example, {1, 3} removes the items that were at rows 1 and 3,
            // each by its first equal entry.
            Remove(indices.Select(index => VisualValuesList[index]).ToArray());
        }

        public void BindToColumn<TProperty>(DataGridViewColumn column,
                                            Expression<Func<T, TProperty>> propertyExpression,
                                            IFogSpecialObjectTableColumn columnBehavior)
        {
            // Only columns of this strategy's grid are accepted; the property name from the
            // expression becomes the column's data binding, and the behavior object is stored in
            // Tag.
            if (column.DataGridView != DataGrid)
            {
                throw new InvalidOperationException("Can't bind to column outside the table");
            }

            column.DataPropertyName = CommonUtils.GetPropertyName(propertyExpression);
            column.Tag = columnBehavior;
        }
    }
}
