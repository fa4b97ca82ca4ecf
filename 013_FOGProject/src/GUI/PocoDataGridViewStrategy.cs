/*
 * Shows a list of plain objects in a data grid through a sortable binding list, and turns each
 * item-edit notification from that list into a call to the overridable OnListItemChanged hook. The
 * constructor starts with an empty list that allows editing but not adding or removing rows
 * through the grid. UpdateValues swaps in a caller's list: it moves the change subscription to the
 * new list and rebinds the grid. The Add, Insert, Remove and Clear methods change the bound list
 * directly, so the grid follows them. BindToColumn links a grid column to a property name and
 * keeps the column's behavior object in the column's Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using FOG.Common.ArcGisSystem.Containers;
using FOG.Interfaces;

namespace FOG.Project.GUI
{
	public abstract class PocoDataGridViewStrategy<T> : DataGridViewStrategy<T>
		where T : class
	{
		protected PocoDataGridViewStrategy()
		{
			VisualValuesList = new SortableBindingList<T>() { AllowNew = false, AllowRemove = false, AllowEdit = true };
			// Only ItemChanged notifications reach OnListItemChanged; adds, removes and resets are
			// ignored by the handler.
			VisualValuesList.ListChanged += OnListValueChanged;
		}

		protected SortableBindingList<T> VisualValuesList
		{
			get;
			set;
		}

		public void UpdateValues(SortableBindingList<T> newList)
		{
			if (newList == null)
			{
				throw new ArgumentNullException("newList");
			}

			if (VisualValuesList != null)
			{
				// Detaching first keeps edits to the old list from reaching OnListItemChanged
				// after the swap.
				VisualValuesList.ListChanged -= OnListValueChanged;
			}

			DataGrid.DataSource = null;
			VisualValuesList = newList;
			// The hook runs after the new list is stored but before the subscription and the
			// binding, so changes it makes to the list neither call OnListItemChanged nor redraw
			// the grid row by row.
			OnBeforeDataSourceUpdated();
			VisualValuesList.ListChanged += OnListValueChanged;
			DataGrid.DataSource = VisualValuesList;
		}

		private void OnListValueChanged(object sender, ListChangedEventArgs e)
		{
            if (e.ListChangedType == ListChangedType.ItemChanged) {
				OnListItemChanged(VisualValuesList[e.NewIndex]);
			}
		}

		protected virtual void OnListItemChanged(T item)
		{}

		protected virtual void OnBeforeDataSourceUpdated()
		{}

		public event EventHandler ListChanged;

		protected virtual void OnListChanged()
		{
            ListChanged?.Invoke(this, EventArgs.Empty);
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
            foreach (var item in items) {
				Add(item);
			}
		}

		public void Remove(params T[] items)
		{
            foreach (T item in items) {
				VisualValuesList.Remove(item);
			}
		}

		public void RemoveAt(int position)
		{
			VisualValuesList.RemoveAt(position);
		}

		public void Remove(IEnumerable<int> indices)
		{
			// ToArray looks up every index before any removal, so the indices still refer to the
			// original positions: for indices {0, 1} on [a, b, c] it removes a and b, not a and c.
			Remove(items: indices.Select(index => VisualValuesList[index]).ToArray());
		}

		public void Clear()
		{
			VisualValuesList.Clear();
		}

		public void BindToColumn<TProperty>(DataGridViewColumn column, System.Linq.Expressions.Expression<Func<T, TProperty>> propertyExpression, IFogSpecialObjectTableColumn columnBehavior)
		{
			var property_name = Common.CommonUtils.GetPropertyName<T, TProperty>(propertyExpression);

			BindToColumn(column, property_name, columnBehavior);
		}

		public void BindToColumn(DataGridViewColumn column, string propertyName,  IFogSpecialObjectTableColumn columnBehavior)
		{
			// Columns from any other grid are rejected, so only this grid's columns get a property
			// name and a behavior.
			if (column.DataGridView != DataGrid)
			{
				throw new InvalidOperationException("Can't bind to column outside the table");
			}

			column.DataPropertyName = propertyName;
			column.Tag = columnBehavior;
		}
	}
}
