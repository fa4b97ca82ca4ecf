/*
 * Drives the grid that lists the items of the group held in CurrentItem. UpdateValues reloads the
 * group item dataset's editable list for that group and rebinds the grid. It also refreshes a
 * nested uniqueness checker, so a new row cannot repeat an existing pair of dataset name and ID.
 * The GetExistingGroupItems overloads report which editable items already match a given selection
 * or item list, using the same pair. ParameterSet must implement IHe7GroupParameterSet before the
 * grid is used.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.GroupItems;
using FOG.Project.GUI;
using static FOG.Project.Network.Selection.FogSelectionConstructor;
using FOG.Project.Objects.Row;

#endregion

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groups
{
    internal sealed class SelectedGroupItemsTableStrategy : SimpleRowProvidersGridStrategy <IHe7GroupItem>
    {
        #region Constructor

        public SelectedGroupItemsTableStrategy()
        {
            UniquenessChecker = new NewItemUniquenessChecker();
        }

        #endregion

        #region Properties

        public IFogParameterSet ParameterSet { get; set; }

        private He7GroupItemDataset GroupItemDataset
        {
            // The direct cast throws if ParameterSet is not an IHe7GroupParameterSet. A dataset of
            // another type yields null here.
            get { return ((IHe7GroupParameterSet) ParameterSet).GroupItemDataset as He7GroupItemDataset; }
        }

        public IHe7Group CurrentItem { get; set; }

        #endregion

        #region Overrides
        public override void UpdateValues()
        {
            // The grid is detached while EditableItems is cleared and refilled, then rebound by
            // AssignNewDataSource.
            DataGrid.DataSource = null;

            // Reconciling runs before InitializeEditableItemsForParent, because that call clears
            // EditableItems.
            GroupItemDataset.ReconcileEditableItems();
            GroupItemDataset.InitializeEditableItemsForParent(CurrentItem);

            // After rebinding, the checker is refilled from the new editable items, and deleted
            // items are skipped.
            AssignNewDataSource();

            ((NewItemUniquenessChecker)UniquenessChecker).UpdateLists(GroupItemDataset.EditableItems);
        }

        protected override IHe7GroupItem CreateCopy(IHe7GroupItem item)
        {
            // The copy wraps the same item.Row in a new He7GroupItem.
            return new He7GroupItem(item.Row);
        }

        protected override IFogRowProviderCollection<IHe7GroupItem> EditableItems
        {
            get { return GroupItemDataset.EditableItems; }
        }

        protected override IHe7GroupItem CreateNewItem()
        {
            return GroupItemDataset.CreateNewItem();
        }
        #endregion

        #region Public methods

        public void RemoveSelected()
        {
            Remove(SelectedIndices);
        }

        /// <summary>
        /// Each non-empty grouping takes its dataset name from the first entry's Element.DBName and
        /// collects the IDs of all its entries. For example, with selection Node {N1, N2}, an
        /// editable item (Node, N2) is returned but (Link, N2) is not.
        /// </summary>
        public IHe7GroupItem[] GetExistingGroupItems(IEnumerable <IGrouping <string, SelectionItem>> selectedItems)
        {
            var selectionDictionary = new Dictionary <string, HashSet <string>>();
            foreach (var selectionItems in selectedItems)
            {
                if (selectionItems.Any())
                {
                    var datasetName = selectionItems.First().Element.DBName;
                    selectionDictionary[datasetName] = new HashSet <string> ();
                    foreach (var selectionItem in selectionItems)
                    {
                        selectionDictionary[datasetName].Add(selectionItem.ID);
                    }
                }
            }

            // The HashSet keeps any item from appearing twice in the result.
            var existingItems = new HashSet <IHe7GroupItem> ();
            foreach (var item in EditableItems)
            {
                if (selectionDictionary.ContainsKey(item.ItemDatasetName) && selectionDictionary[item.ItemDatasetName].Contains(item.ItemId))
                {
                    existingItems.Add(item);
                }
            }
            return existingItems.ToArray();
        }

        /// <summary>
        /// Selection sets are built per ItemDatasetName and created on first sight, so external
        /// items sharing a dataset name go into one set.
        /// </summary>
        public IHe7GroupItem[] GetExistingGroupItems(IEnumerable <IHe7GroupItem> externalItems)
        {
            var selectionDictionary = new Dictionary <string, HashSet <string>>();
            foreach (var externalItem in externalItems)
            {
                if (!selectionDictionary.ContainsKey(externalItem.ItemDatasetName))
                {
                    selectionDictionary[externalItem.ItemDatasetName] = new HashSet <string> ();
                }

                selectionDictionary[externalItem.ItemDatasetName].Add(externalItem.ItemId);
            }

            var existingItems = new HashSet <IHe7GroupItem> ();
            foreach (var item in EditableItems)
            {
                if (selectionDictionary.ContainsKey(item.ItemDatasetName) && selectionDictionary[item.ItemDatasetName].Contains(item.ItemId))
                {
                    existingItems.Add(item);
                }
            }
            return existingItems.ToArray();
        }

        public IEnumerable <IHe7GroupItem> GetEditableItemsWithoutDeletedItems()
        {
            return EditableItems.WithoutDeletedItems();
        }
        #endregion

        /// <summary>
        /// Remembers the IDs already used under each dataset name, so a duplicate pair is rejected
        /// even when its ID is shared with another dataset.
        /// </summary>
        private class NewItemUniquenessChecker : INewItemUniquenessChecker <IHe7GroupItem>
        {
            private readonly FogNamedHashsets<string> m_itemIdsByDatasetName = new FogNamedHashsets <string> ();

            #region Implementation
            public bool IsUnique(IHe7GroupItem item)
            {
                // An item is unique when its ID is not yet recorded under its own dataset name.
                return !m_itemIdsByDatasetName.ContainsItem(item.ItemDatasetName, item.ItemId);
            }
            #endregion

            #region Public methods
            public void UpdateLists(IEnumerable <IHe7GroupItem> existingItems)
            {
                // Clearing first makes the lists mirror only the items passed in, minus deleted
                // ones.
                m_itemIdsByDatasetName.Clear();
                foreach (var item in existingItems.WithoutDeletedItems())
                {
                    Add(item);
                }
            }

            public void Add(IHe7GroupItem item)
            {
                m_itemIdsByDatasetName.AddItem(item.ItemDatasetName, item.ItemId);
            }

            public void Remove(IHe7GroupItem item)
            {
                m_itemIdsByDatasetName.RemoveItem(item.ItemDatasetName, item.ItemId);
            }
            #endregion
        }
    }
}
