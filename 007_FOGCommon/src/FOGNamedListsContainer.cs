/*
 * Holds titled lists in the order added, with one current index that starts at -1. The first
 * AddNewList moves the index to 0, and CurrentIndex raises CurrentIndexChanged only on a real
 * change. Callers read the current list through SelectedList or FirstSelectedItem, or enumerate
 * all lists as title and items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Common
{
    /// <summary>
    /// Named lists in the order added, one of which is current.
    /// </summary>
    public class FOGNamedListsContainer<T> : IFogNamedListsContainer<T>
    {
        /// <summary>
        /// A list of items that also carries its title as the grouping key; a null item sequence
        /// gives an empty list.
        /// </summary>
        private sealed class NamedList : List<T>, IGrouping<string, T>
        {
            public NamedList(string key, IEnumerable<T> items)
                : base(items ?? Enumerable.Empty<T>())
            {
                Key = key;
            }

            public string Key { get; private set; }
        }

        private readonly List<NamedList> m_lists = new List<NamedList>();
        private int m_currentIndex = -1;

        public event EventHandler CurrentIndexChanged;

        /// <summary>
        /// Adds a list; the first list added becomes the current one.
        /// </summary>
        public void AddNewList(string title, params T[] list)
        {
            m_lists.Add(new NamedList(title, list));
            if (m_currentIndex < 0)
            {
                // Goes through the setter so the event fires for the first list too; later adds
                // leave the current index alone.
                CurrentIndex = 0;
            }
        }

        public int Count
        {
            get { return m_lists.Count; }
        }

        public int CurrentIndex
        {
            get { return m_currentIndex; }
            set
            {
                // -1 is allowed and means no current list.
                if (value < -1 || value >= m_lists.Count)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                if (value == m_currentIndex)
                {
                    return;
                }
                m_currentIndex = value;
                var handler = CurrentIndexChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The current list; null when there is none.
        /// </summary>
        public IList<T> SelectedList
        {
            // The stored list itself is returned, so changes made through it change the
            // container's content.
            get { return m_currentIndex < 0 ? null : m_lists[m_currentIndex]; }
        }

        public T FirstSelectedItem
        {
            get
            {
                IList<T> list = SelectedList;
                // Default both with no current list and with an empty one.
                return list == null ? default(T) : list.FirstOrDefault();
            }
        }

        public IEnumerator<IGrouping<string, T>> GetEnumerator()
        {
            return m_lists.Cast<IGrouping<string, T>>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
