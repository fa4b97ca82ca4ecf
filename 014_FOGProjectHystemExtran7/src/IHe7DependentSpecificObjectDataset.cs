using System;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
	/// <summary>
	/// Not exposed interface for working with "dependent" datasets.
	/// </summary>
	public interface IHe7DependentSpecificObjectDataset : IFogRowProviderDataset, IDisposable
	{
		/// <summary>
		/// Begins the items initialization routine. This function must be called in conjunction with using() operator.
		/// </summary>
		IDisposable BeginEditableItemsInitialize();

		/// <summary>
		/// Event notifying when editable items are modified.
		/// </summary>
		event EventHandler EditableItemsModified;

		/// <summary>
		/// Editable parent items IDs.
		/// </summary>
		string EditableParentId { get; }

		/// <summary>
		/// Completes the process of editable items initialization.
		/// Reconciles all "dependent" editable items to their parents after all items were changed.
		/// </summary>
		void ReconcileEditableItems();

		/// <summary>
		/// Called when all parent items are removed.
		/// </summary>
		void OnAllParentItemsRemoved();

		/// <summary>
		/// Called when parent item is removed.
		/// </summary>
		/// <param name="id">Parent item ID.</param>
		void OnParentItemRemoved( string id );

		/// <summary>
		/// Called when parent item is renamed.
		/// </summary>
		/// <param name="oldId">Old parent ID.</param>
		/// <param name="newId">New parent ID.</param>
		void OnParentItemRenamed( string oldId, string newId );
	}
}
