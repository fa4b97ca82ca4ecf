/*
 * Event data for a renamed item: the item and its id before the rename, both read-only.
 */
using System;

namespace FOG.Interfaces {
	public class ItemRenameEventArgs<T> : EventArgs {
		public ItemRenameEventArgs(T item, string oldId) {
			// Only item is checked; oldId is stored as given, null included.
			if (item == null)
				throw new ArgumentNullException(nameof(item));

			this.Item = item;
			this.OldId = oldId;
		}

		public T Item { get; }
		public string OldId { get; }
	}
}
