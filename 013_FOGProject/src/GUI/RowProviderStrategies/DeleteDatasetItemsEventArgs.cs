/*
 * Event data carrying the set of names of deleted dataset items, for handlers of a delete
 * notification.
 */
using System;
using System.Collections.Generic;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class DeleteDatasetItemsEventArgs : EventArgs
    {
        public DeleteDatasetItemsEventArgs(HashSet<string> namesOfDeletedItems)
        {
            NamesOfDeletedItems = namesOfDeletedItems;
        }

        public HashSet<string> NamesOfDeletedItems { get; }
    }
}
