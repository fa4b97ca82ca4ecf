/*
 * Event data with no payload: raising it only signals that a collection changed.
 */
using System;

namespace FOG.Interfaces {
	public class CollectionModifiedEventArgs : EventArgs {
		public CollectionModifiedEventArgs() {

		}
	}
}
