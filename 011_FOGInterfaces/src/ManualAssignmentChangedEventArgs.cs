/*
 * Event data for a change to manual assignment components: an action plus either a list of new
 * items or one old and one new item. Which members are set depends on the constructor used, so
 * handlers must allow null in the others. [Serializable] marks the class, and DebuggerDisplay
 * shows its action in the debugger.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace FOG.Interfaces {
	[Serializable]
	[DebuggerDisplay("Action = {Action}")]
	public class ManualAssignmentChangedEventArgs : EventArgs {
		public ManualAssignmentChangedEventArgs(NotifyCollectionChangeAction action) {
			this.Action = action;
		}

		public ManualAssignmentChangedEventArgs(NotifyCollectionChangeAction action, IList<IManualAssignmentComponent> newItems) {
			this.Action = action;
			// Wraps the caller's list rather than copying it, so later changes to that list show
			// through; a null list throws ArgumentNullException.
			this.NewItems = new ReadOnlyCollection<IManualAssignmentComponent>(newItems);
		}

		/// <summary>
		/// Chains to the action-only constructor, so NewItems stays null here, just as OldItem and
		/// NewItem stay null after the list constructor.
		/// </summary>
		public ManualAssignmentChangedEventArgs(NotifyCollectionChangeAction action, IManualAssignmentComponent oldItem, IManualAssignmentComponent newItem)
			: this(action) {
			this.OldItem = oldItem;
			this.NewItem = newItem;
		}

		public NotifyCollectionChangeAction Action { get; private set; }
		public IList<IManualAssignmentComponent> NewItems { get; private set; }
		public IManualAssignmentComponent OldItem { get; private set; }
		public IManualAssignmentComponent NewItem { get; private set; }
	}
}
