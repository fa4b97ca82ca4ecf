/*
 * Keeps the rain gauge items and, after a save, carries their renames and deletions over to
 * related data. Handlers wired in the constructor record each rename (old id to new name), each
 * removed gauge's name, and whether all items were removed. OnSaved then refreshes the map layer
 * if it is visible, updates groups and notes for each recorded rename, and deletes the matching
 * rows from the group features table. It then clears the records, so each save handles only the
 * changes made since the previous one.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.GUI.DataGrid;
using FOG.Project.HystemExtran7.BatchRenaming;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Raingauge
{
    internal sealed class He7RaingaugeDataset
        : He7IndependentSpecificObjectDataset<IHe7Raingauge>
    {
        /// <summary>
        /// Set when the whole collection is cleared. It makes OnSaved delete every rain gauge group
        /// entry in one step instead of one entry per name.
        /// </summary>
        private bool m_allItemsRemoved;

        /// <summary>
        /// Maps an old id to its latest name. Renaming A to B and then A again overwrites the entry
        /// for A, while renaming A to B and then B to C leaves two entries.
        /// </summary>
        private readonly Dictionary<string, string> m_renamings =
            new Dictionary<string, string>();

        /// <summary>
        /// Names of the removed gauges; as a set it ignores duplicates.
        /// </summary>
        private readonly HashSet<string> m_deletedItems = new HashSet<string>();

        public He7RaingaugeDataset(IFogStructure structure) : base(structure)
        {
            Items.ItemRenamed += ItemsOnItemRenamed;
            Items.ItemRemoved += ItemsOnItemRemoved;
            Items.AllItemsRemoved += ItemsOnAllItemsRemoved;
        }

        private void ItemsOnAllItemsRemoved(object sender, EventArgs eventArgs)
        {
            m_allItemsRemoved = true;
        }

        private void ItemsOnItemRemoved(
            object sender, ItemDeleteEventArgs<IHe7Raingauge> itemDeleteEventArgs)
        {
            var nameBeforeRemoval = itemDeleteEventArgs.Item.Name;
            m_deletedItems.Add(nameBeforeRemoval);
        }

        private void ItemsOnItemRenamed(object sender, EventArgs eventArgs)
        {
            // The event is declared with plain EventArgs, so any other argument type is silently
            // skipped.
            var renameEventArgs = eventArgs as ItemRenameEventArgs<IHe7Raingauge>;
            if (renameEventArgs == null)
            {
                return;
            }

            var oldId = renameEventArgs.OldId;
            var newId = renameEventArgs.Item.Name;
            m_renamings[oldId] = newId;
        }

        protected override IHe7Raingauge CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7Raingauge(newItemFogRow);
        }

        protected override void OnSaving()
        {
        }

        protected override void OnSaved()
        {
            //refresh the raingauge display layer if it is visible
            IFeatureLayer raingaugesFeatureLayer = Element.ESRIFeatureLayer;
            if (raingaugesFeatureLayer != null && raingaugesFeatureLayer.Visible)
            {
                ApplicationContext.Current.DefaultMapContext.Refresh(
                    raingaugesFeatureLayer);
            }

            var renamer = new He7BatchRenamer(CurrentStructure);
            foreach (var renamingPair in m_renamings)
            {
                renamer.UpdateGroupsAndNotesForSingleRenaming(
                    Element, renamingPair.Key, renamingPair.Value);
            }

            // After a full clear, one delete with no name condition covers every gauge, so the
            // individual names are not needed.
            if (m_allItemsRemoved)
            {
                DeleteGroupItems(null);
            }
            else
            {
                foreach (var removedItem in m_deletedItems)
                {
                    DeleteGroupItems(removedItem);
                }
            }

            // Resetting all three records here keeps changes that were already applied from being
            // replayed on the next save.
            m_renamings.Clear();
            m_deletedItems.Clear();
            m_allItemsRemoved = false;
        }

        protected override string ElementName => "Raingauge";

        /// <summary>
        /// Builds the condition "ElementType equals the rain gauge DB name" on the group features
        /// table and adds "ElementId equals itemName" when a name is given. It then deletes every
        /// matching row, so a null name removes all rain gauge group entries.
        /// </summary>
        private void DeleteGroupItems(string itemName)
        {
            IFogElement groupElement = CurrentStructure["GroupFeatures"];

            string elementDbName =
                ((IFogDataLayerSet) CurrentStructure["Raingauge"]).DBName;
            string raingaugeCondition =
                ((IFogDataLayerSet) groupElement).FieldEquals(
                    "ElementType",
                    elementDbName);

            IQueryFilter filter;
            if (itemName != null)
            {
                string nameCondition =
                    ((IFogDataLayerSet) groupElement).FieldEquals(
                        "ElementId", itemName);
                raingaugeCondition =
                    FogQueryConstructor.And(
                        raingaugeCondition,
                        nameCondition);
            }

            filter = GdbUtils.CreateQueryFilter(
                string.Empty,
                raingaugeCondition);
            ((IFogDataLayerSet) groupElement).ESRITable.DeleteSearchedRows(
                filter);
        }
    }
}
