/*
 * Event data for one property change on an item: the item, the property name and the value before
 * the change, all with private setters so handlers cannot change them.
 */
using System;

namespace FOG.Interfaces {
	public class ItemPropertyChangedEventArgs<T> : EventArgs {
		public ItemPropertyChangedEventArgs(T item, string propertyName, object previousValue) {
			// item and propertyName throw ArgumentNullException when null, while previousValue may
			// be null; when T is a value type the item check never fires.
			if (item == null)
				throw new ArgumentNullException(nameof(item));

			if (propertyName == null)
				throw new ArgumentNullException(nameof(propertyName));

			this.Item = item;
			this.PropertyName = propertyName;
			this.PreviousValue = previousValue;
		}

		public T Item { get; private set; }
		public string PropertyName { get; private set; }
		public object PreviousValue { get; private set; }
	}
}
