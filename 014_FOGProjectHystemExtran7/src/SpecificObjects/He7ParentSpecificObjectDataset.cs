/*
 * Relays changes in its Items collection as its own events. Removing one item, removing all items
 * and renaming an item each raise a matching event; a rename also carries the old id. The
 * constructor subscribes to the collection and Dispose detaches the removal handlers.
 */
using System;

using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters;
using FOG.Project.Objects.Row;
using FOG.Project.Objects.RowDataset;
using FOG.Project.Objects;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.SpecificObjects
{
    internal abstract class He7ParentSpecificObjectDataset<T> :
        FogUniqueIdRowProviderDataset<T>,
        IHe7ParentSpecificObjectDataset<T>
        where T : IFogRowProvider, IRenamable
    {
        protected He7ParentSpecificObjectDataset(IFogStructure structure)
            : base(structure)
        {
            OperationName = Common.Properties.Resources.UNDO_REDO_TABULAR_DATA_UPDATING;
            Items.AllItemsRemoved += Items_AllItemsRemoved;
            Items.ItemRemoved += Items_ItemRemoved;
            // Renames are relayed with the old id so listeners can find rows still keyed by it.
            Items.ItemRenamed += Items_ItemRenamed;
        }

        private void Items_ItemRenamed(object sender, EventArgs e)
        {
            // The collection's rename events carry RowProviderItemRenameEventArgs<T>; any other
            // argument type makes this cast throw.
            var eventArgs = (RowProviderItemRenameEventArgs<T>)e;
            OnItemRenamed(eventArgs.Item, eventArgs.OldId);
        }

        private void Items_ItemRemoved(object sender, EventArgs e)
        {
            var eventArgs = (RowProviderItemDeleteEventArgs<T>)e;
            OnItemRemoved(eventArgs.Item);
        }

        private void Items_AllItemsRemoved(object sender, EventArgs e)
        {
            OnAllItemsRemoved();
        }

        public event EventHandler ItemRemoved;

        protected void OnItemRemoved(T rowProvider)
        {
            EventHandler handler = ItemRemoved;
            if (handler != null)
            {
                // Fresh event arguments are built instead of passing the collection's on, and the
                // sender is this dataset.
                handler(this, new RowProviderItemDeleteEventArgs<T> { Item = rowProvider });
            }
        }

        public event EventHandler AllItemsRemoved;

        protected void OnAllItemsRemoved()
        {
            EventHandler handler = AllItemsRemoved;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public event EventHandler ItemRenamed;

        protected void OnItemRenamed(T rowProvider,string oldId)
        {
            EventHandler handler = ItemRenamed;
            if (handler != null)
            {
                handler(this, new RowProviderItemRenameEventArgs<T> { Item = rowProvider, OldId = oldId });
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only when disposing managed resources and while Items exists.
            if (disposing && Items != null)
            {
                Items.AllItemsRemoved -= Items_AllItemsRemoved;
                Items.ItemRemoved -= Items_ItemRemoved;
            }

            base.Dispose(disposing);
        }
    }
}
