using System;

namespace FOG.Project.HystemExtran7
{
	/// <summary>
	/// Specifies custom events for tracking object's itemss.
	/// </summary>
	internal interface IItemsTrackingObjectDataset
	{
		/// <summary>
		/// Notifies that all items were just removed.
		/// </summary>
		event EventHandler AllItemsRemoved;

		/// <summary>
		/// Notifies that single item was just removed.
		/// </summary>
		event EventHandler ItemRemoved;

		/// <summary>
		/// Notifies that single item was just renamed.
		/// </summary>
		event EventHandler ItemRenamed;
	}
}
