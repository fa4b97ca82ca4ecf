/*
 * Lets a bound grid sort the list by a column. ApplySortCore reorders the items in place by the
 * chosen property and keeps that property and direction for the grid to read back. RemoveSortCore
 * only clears those flags.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace FOG.Common.ArcGisSystem.Containers
{
    /// <summary>
    /// A binding list that a grid can sort by clicking a column: items are ordered by the
    /// property's values (compared as they compare themselves, nulls first).
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool m_isSorted;
        private PropertyDescriptor m_sortProperty;
        private ListSortDirection m_sortDirection;

        public SortableBindingList()
        {
        }

        public SortableBindingList(IList<T> list)
            : base(list)
        {
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return m_isSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return m_sortProperty; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return m_sortDirection; }
        }

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            // Nulls count as smaller than any value, so they come first ascending and last
            // descending; other values use their own CompareTo, and values that are not comparable
            // are compared by the ordinal order of their strings.
            var comparer = Comparer<object>.Create((a, b) =>
            {
                if (a == null || b == null)
                {
                    return a == null ? (b == null ? 0 : -1) : 1;
                }
                var comparable = a as System.IComparable;
                return comparable != null ? comparable.CompareTo(b) : string.CompareOrdinal(a.ToString(), b.ToString());
            });
            // The new order is built into a separate list first, because Items is cleared next.
            var items = direction == ListSortDirection.Ascending
                ? Items.OrderBy(i => property.GetValue(i), comparer).ToList()
                : Items.OrderByDescending(i => property.GetValue(i), comparer).ToList();

            bool raise = RaiseListChangedEvents;
            // Events are held back while Items is rebuilt, so bound controls do not see each
            // removal and add; the finally restores the earlier setting even when rebuilding
            // throws.
            RaiseListChangedEvents = false;
            try
            {
                Items.Clear();
                foreach (var item in items)
                {
                    Items.Add(item);
                }
            }
            finally
            {
                RaiseListChangedEvents = raise;
            }
            m_sortProperty = property;
            m_sortDirection = direction;
            m_isSorted = true;
            // One Reset tells bound controls to reread the whole list.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // The items keep their sorted order; only the sort state is cleared.
            m_isSorted = false;
            m_sortProperty = null;
        }
    }
}
