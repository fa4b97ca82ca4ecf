/*
 * Declares an indexable list that adds, inserts and removes items. It raises events when an item
 * is removed, when all items are removed and when an item changes.
 */
using System;
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogList<T> : IEnumerable<T>
    {
        void Add(params T[] items);
        void Insert(int position, T item);
        void Remove(params T[] items);
        void RemoveAll();
        T this[int index] { get; }
        void Clear();

        event EventHandler<ItemDeleteEventArgs<T>> ItemRemoved;
        event EventHandler AllItemsRemoved;
        event EventHandler<ItemChangedEventArgs<T>> ItemChanged;
    }
}
