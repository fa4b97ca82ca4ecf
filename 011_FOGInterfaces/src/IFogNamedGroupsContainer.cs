/*
 * Holds titled groups of items as groupings keyed by title. It tracks a selected group by index
 * and a selected item, offers first-item shortcuts for the selected group and raises
 * SelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Interfaces
{
    public interface IFogNamedGroupsContainer<T> : IEnumerable<System.Linq.IGrouping<string, T>> 
    {
        void Add(string title, params T[] list);
        int Count { get; }
        IGrouping<string, T> SelectedGroup { get; }
        IEnumerable<T> SelectedGroupContent { get; }
        IEnumerable<T> TotalContent { get; }

        int SelectedGroupIndex { get; set; }
        T SelectedItem { get; set; }

        T FirstItemInSelectedGroup { get; }
        T FirstOrDefaultItemInSelectedGroup { get; }

        event EventHandler SelectionChanged;
    }
}
