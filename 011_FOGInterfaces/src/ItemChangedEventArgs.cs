using System;

namespace FOG.Interfaces {
	/// <summary>
	/// Event data for an item of a collection whose values have changed.
	/// </summary>
	public class ItemChangedEventArgs<T> : EventArgs {
		public ItemChangedEventArgs(T item) {
			this.Item = item;
		}

		public T Item { get; private set; }
	}
}
