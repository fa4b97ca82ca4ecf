/*
 * A named, renamable list of cross-section list items, edited by position through add, insert,
 * remove and move.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.SpecificObjects.Parameters.CrossSectionLists;

    using System.Collections.Generic;

    internal interface IHe7CrossSectionList : IFogParameter, IDistinguishable, IRenamable
    {
        // Methods
        void AddItem(He7CrossSectionListItem item);

        void InsertItem(int position, He7CrossSectionListItem item);

        void RemoveItemAt(int index);

        void MoveItem(int oldIndex, int newIndex);

        // Properties
        new string Name { get; set; }

        string Comment { get; set; }

        /// <summary>
        /// Exposed without a setter, so this contract cannot replace the list, only change its
        /// contents.
        /// </summary>
        IList<He7CrossSectionListItem> Items { get; }
    }
}
