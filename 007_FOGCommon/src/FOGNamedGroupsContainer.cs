/*
 * Keeps titled groups of items and a single selection made of a group index and an item, kept in
 * step by the two selection setters. Each setter raises SelectionChanged only when the selection
 * really changes. Groups are added unselected: the index starts at -1 and Add never changes it, so
 * a caller must set SelectedGroupIndex or SelectedItem to select anything. Content is read through
 * the selection properties, through the flat TotalContent view, or by enumerating the groups as
 * title and items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Common
{
    /// <summary>
    /// Named groups of items, in the order added, with one selected group and one selected item.
    /// Selecting a group selects its first item; selecting an item selects its group.
    /// </summary>
    public class FOGNamedGroupsContainer<T> : IFogNamedGroupsContainer<T>
    {
        /// <summary>
        /// Each group is a list of its items that also carries its title as the grouping key, so it
        /// can be handed out directly as IGrouping; a null item sequence gives an empty group.
        /// </summary>
        private sealed class Group : List<T>, IGrouping<string, T>
        {
            public Group(string key, IEnumerable<T> items)
                : base(items ?? Enumerable.Empty<T>())
            {
                Key = key;
            }

            public string Key { get; private set; }
        }

        private readonly List<Group> m_groups = new List<Group>();
        /// <summary>
        /// -1 means no group is selected; otherwise it is a valid index into m_groups, as both
        /// setters enforce.
        /// </summary>
        private int m_selectedGroupIndex = -1;
        private T m_selectedItem;

        public event EventHandler SelectionChanged;

        public void Add(string title, params T[] list)
        {
            Add(title, (IEnumerable<T>)list);
        }

        public void Add(string title, IEnumerable<T> list)
        {
            m_groups.Add(new Group(title, list));
        }

        public int Count
        {
            get { return m_groups.Count; }
        }

        public IGrouping<string, T> SelectedGroup
        {
            get { return m_selectedGroupIndex < 0 ? null : m_groups[m_selectedGroupIndex]; }
        }

        public IEnumerable<T> SelectedGroupContent
        {
            get { return m_selectedGroupIndex < 0 ? Enumerable.Empty<T>() : m_groups[m_selectedGroupIndex]; }
        }

        public IEnumerable<T> TotalContent
        {
            // Flattens the groups in order, lazily, so groups added later show up on the next
            // enumeration; an item held by two groups appears twice.
            get { return m_groups.SelectMany(g => g); }
        }

        public int SelectedGroupIndex
        {
            get { return m_selectedGroupIndex; }
            set
            {
                // -1 clears the selection; with 2 groups only -1, 0 and 1 pass.
                if (value < -1 || value >= m_groups.Count)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                if (value == m_selectedGroupIndex)
                {
                    return;
                }
                m_selectedGroupIndex = value;
                // Clearing gives the default item, and so does selecting a group that holds no
                // items.
                m_selectedItem = value < 0 ? default(T) : m_groups[value].FirstOrDefault();
                OnSelectionChanged();
            }
        }

        public T SelectedItem
        {
            get { return m_selectedItem; }
            set
            {
                // Selecting the item that is already selected raises no event and leaves the group
                // as it is.
                if (Equals(value, m_selectedItem))
                {
                    return;
                }
                // The first group holding the item wins: an item in groups 1 and 3 selects group
                // 1. A null that no group holds gives -1 and so clears the group selection.
                int groupIndex = m_groups.FindIndex(g => g.Contains(value));
                if (value != null && groupIndex < 0)
                {
                    throw new ArgumentException("The item is in no group", "value");
                }
                m_selectedItem = value;
                m_selectedGroupIndex = groupIndex;
                OnSelectionChanged();
            }
        }

        public T FirstItemInSelectedGroup
        {
            // Throws InvalidOperationException when no group is selected or the selected group is
            // empty; the next property gives default instead.
            get { return SelectedGroupContent.First(); }
        }

        public T FirstOrDefaultItemInSelectedGroup
        {
            get { return SelectedGroupContent.FirstOrDefault(); }
        }

        public IEnumerator<IGrouping<string, T>> GetEnumerator()
        {
            return m_groups.Cast<IGrouping<string, T>>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected virtual void OnSelectionChanged()
        {
            // Copying the handler first means a subscriber removed between the check and the call
            // cannot turn the call into a null call.
            var handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
