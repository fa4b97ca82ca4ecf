/*
 * Declares events for removing one item, removing all items, renaming and copying; the removal and
 * rename arguments carry the item type T.
 */
using System;

namespace FOG.Interfaces
{
    public interface IItemsTrackingObjectDataset<T>
    {
        event EventHandler AllItemsRemoved;
        event EventHandler<ItemDeleteEventArgs<T>> ItemRemoved;
        event EventHandler<ItemRenameEventArgs<T>> ItemRenamed;
        event EventHandler ItemCopied;
    }
}
