/*
 * Keeps the rows of a grid in a row-provider collection supplied by a subclass and screens each
 * new item with a uniqueness checker. Add, AddItems and Insert skip items the checker rejects and
 * register accepted ones with it. Both Remove overloads and RemoveAt remove items from the
 * collection and from the checker. The default checker accepts every item and records nothing.
 * Subclasses supply the collection, the item factory and the value reload.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using FOG.Common.ArcGisSystem.Containers;
using FOG.Interfaces;

namespace FOG.Project.GUI
{
	public abstract class SimpleRowProvidersGridStrategy<T> : DataGridViewStrategy<T>, IListDataGridViewStrategy<T>
		where T : IFogObservableRowProvider
	{
		private class DummyUniquenessChecker : INewItemUniquenessChecker<T>
		{
			public bool IsUnique(T item) { return true; }
			public void Add(T item){}
			public void Remove(T item){}
		}

		protected INewItemUniquenessChecker<T> UniquenessChecker
		{
			get;
			set;
		}

		protected SimpleRowProvidersGridStrategy()
		{
			UniquenessChecker = new DummyUniquenessChecker();
		}

		protected abstract IFogRowProviderCollection<T> EditableItems
		{
			get;
		}

		private IBindingList VisibleEditableItems
		{
			get
			{
				return EditableItems.DataSource;
			}
		}

		protected abstract T CreateNewItem();

		public abstract void UpdateValues();

		public void Add(T item)
		{
			// A rejected item is skipped without any error.
			if (IsNotUnique(item))
			{
				return;
			}

			EditableItems.Add(item);
			UniquenessChecker.Add(item);
		}

		private bool IsNotUnique(T item)
		{
			return !UniquenessChecker.IsUnique(item);
		}

		public void AddItems(IEnumerable<T> items)
		{
			var uniqueItems = new List<T>();
			foreach (var item in items)
			{
				if (IsNotUnique(item))
				{
					continue;
				}

				// Each accepted item is registered before the next one is checked, so a checker
				// that tracks items also rejects duplicates within the same batch.
				UniquenessChecker.Add(item);
				uniqueItems.Add(item);
			}

			// Accepted items go to the collection in one call rather than one by one.
			EditableItems.Add(uniqueItems.ToArray());
		}

		public void Insert(T item, int position)
		{
			if (IsNotUnique(item))
			{
				return;
			}

			EditableItems.Insert(position, item);
			UniquenessChecker.Add(item);
		}

		public void Remove(params T[] items)
		{
			EditableItems.Remove(items);
			foreach (var item in items)
			{
				UniquenessChecker.Remove(item);
			}
		}

		public void Remove(IEnumerable<int> indices)
		{
			// Indices refer to the grid's bound list; all of them are resolved before anything is
			// removed, so earlier removals do not shift later lookups.
			Remove(indices.Select(index => (T)VisibleEditableItems[index]).ToArray());
		}

		public void RemoveAt(int position)
		{
			// Goes through Remove so the item is also dropped from the uniqueness checker.
			Remove((T)VisibleEditableItems[position]);
		}


		protected void AssignNewDataSource()
		{
			DataGrid.DataSource = VisibleEditableItems;
		}

		public void OnReActivated()
		{
			UpdateExternalDependencies();
			UpdateValues();
		}
    }
}
