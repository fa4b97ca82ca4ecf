using System;

namespace FOG.Interfaces {
	/// <summary>
	/// Event data for an item removed from a collection.
	/// </summary>
	public class ItemDeleteEventArgs<T> : EventArgs {
		public ItemDeleteEventArgs(T item) {
			this.Item = item;
		}

		public T Item { get; private set; }
	}
}
