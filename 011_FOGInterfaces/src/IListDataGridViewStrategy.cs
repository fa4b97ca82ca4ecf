using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace FOG.Interfaces
{
    public interface IListDataGridViewStrategy<T>
    {
        /// <summary>
        /// Adds an item to the list.
        /// </summary>
        void Add(T item);

        /// <summary>
        /// Adds multiple items to the list.
        /// </summary>
        void AddItems(IEnumerable<T> items);

        /// <summary>
        /// Inserts an item at the specified position into the parent list.
        /// </summary>
        void Insert(T item, int position);

        /// <summary>
        /// Removes the specified items.
        /// </summary>
        void Remove(params T[] items);

        /// <summary>
        /// Removes the items at the specified indices from the list.
        /// </summary>
        void Remove(IEnumerable<int> indices);

        /// <summary>
        /// Removes the item at the specified index from the list.
        /// </summary>
        void RemoveAt(int position);

        /// <summary>
        /// Snapshot of the selected items; it does not change when the selection changes later.
        /// </summary>
        ReadOnlyCollection<T> SelectedItemsCopy {get;}
        /// <summary>
        /// Returns the indices of the selected items in the list view.
        /// </summary>
        IEnumerable<int> SelectedIndices {get;}

        /// <summary>
        /// Refreshes the shown values from the items.
        /// </summary>
        void UpdateValues();
    }
}
