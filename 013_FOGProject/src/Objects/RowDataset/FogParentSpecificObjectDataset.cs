/*
 * Holds the parent objects that dependent datasets refer to, and passes changes to its Items on as
 * its own events: removal of one item, removal of all items, rename with the old id, and copy with
 * old and new item. CopyAndInsertItem raises the copy event after the base copy has been inserted.
 */
using System;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.Objects.RowDataset
{
    /// <summary>
    /// Данные этого класса не случайно называются "внешнее" - они как раз представляют объекты, из которых сформированы 
    /// данные таблицы {T}
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class FogParentSpecificObjectDataset<T> : 
        FogUniqueIdRowProviderDataset<T>,
        IFogParentSpecificObjectDataset<T>
        where T : class, IFogObservableRowProvider, IRenamable
    {
        protected FogParentSpecificObjectDataset(IFogStructure structure) : base(structure)
        {
            OperationName = FOG.Common.Properties.Resources.UNDO_REDO_TABULAR_DATA_UPDATING;

            Items.AllItemsRemoved += Items_AllItemsRemoved;
            Items.ItemRemoved += Items_ItemRemoved;
            Items.ItemRenamed += Items_ItemRenamed;
        }

        private void Items_ItemRenamed(object sender, EventArgs e)
        {
            // ItemRenamed on Items delivers plain EventArgs, so they are cast here; any other
            // argument type throws InvalidCastException.
            var ea = (ItemRenameEventArgs<T>) e;
            OnItemRenamed(ea.Item, ea.OldId);
        }

        private void Items_ItemRemoved(object sender, ItemDeleteEventArgs<T> e)
        {
            OnItemRemoved(e.Item);
        }

        private void Items_AllItemsRemoved(object sender, EventArgs e)
        {
            OnAllItemsRemoved();
        }

        public event EventHandler<ItemDeleteEventArgs<T>> ItemRemoved;

        protected void OnItemRemoved(T rowProvider)
        {
            ItemRemoved?.Invoke(this, new ItemDeleteEventArgs<T>(rowProvider));
        }

        public event EventHandler AllItemsRemoved;
        protected void OnAllItemsRemoved()
        {
            AllItemsRemoved?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<ItemRenameEventArgs<T>> ItemRenamed;

        protected void OnItemRenamed(T rowProvider, string oldId)
        {
            ItemRenamed?.Invoke(this, new ItemRenameEventArgs<T>(rowProvider, oldId));
        }

        public event EventHandler ItemCopied;

        /// <summary>
        /// ItemCopied is a plain EventHandler, so subscribers must cast the arguments to
        /// RowProviderItemCopiedEventArgs to read both items.
        /// </summary>
        protected void OnItemCopied(T oldItem, T newItem)
        {
            ItemCopied?.Invoke(this,
                new RowProviderItemCopiedEventArgs<T>
                {
                    NewItem = newItem,
                    OldItem = oldItem
                });
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches the two removal handlers from Items before base disposal.
            if (disposing && Items != null)
            {
                Items.AllItemsRemoved -= Items_AllItemsRemoved;
                Items.ItemRemoved -= Items_ItemRemoved;
            }
            base.Dispose(disposing);
        }

        public override T CopyAndInsertItem(T item, string newId)
        {
            // Listeners are told about the copy only after the base call has returned the inserted
            // copy.
            var copy = base.CopyAndInsertItem(item, newId);
            OnItemCopied(item, copy);
            return copy;
        }
    }
}
