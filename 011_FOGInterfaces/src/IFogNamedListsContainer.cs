/*
 * Keeps titled lists as groupings, selects one by CurrentIndex and raises CurrentIndexChanged. It
 * exposes the selected list and its first item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Interfaces
{
    public interface IFogNamedListsContainer<T> : IEnumerable<System.Linq.IGrouping<string, T>> 
    {
        void AddNewList(string title, params T[] list);
        int Count { get; }
        int CurrentIndex { get; set; }

        event EventHandler CurrentIndexChanged;

        IList<T> SelectedList { get; }
        T FirstSelectedItem { get; }
    }
}
