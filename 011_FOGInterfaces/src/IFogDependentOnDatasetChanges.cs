namespace FOG.Interfaces
{
    /// <summary>
    /// Represents the dataset of entities that depends on another dataset implementing <see cref="IFogRowProviderDataset"/>.
    /// </summary>
	public interface IFogDependentOnDatasetChanges
	{
        /// <summary>
        /// Action to call when all items in the <see cref="IFogRowProviderDataset"/> 
        /// parent object class are removed (for example, when the parent object class is truncated).
        /// </summary>
		void OnAllParentItemsRemoved();

        /// <summary>
        /// Action to call when an item in the parent object class is removed.
        /// </summary>
		void OnParentItemRemoved(string id);

        /// <summary>
        /// Action to call when an item is renamed in the parent object class.
        /// </summary>
		void OnParentItemRenamed(string oldId, string newId);
        /// <summary>
        /// Called when a parent item is copied to a new ID, so dependent items can be copied as
        /// well.
        /// </summary>
        void OnParentItemCopied(string parentId, string newId);
	}

    /// <summary>
    /// Represents the dataset of entities that depends on 
    /// another dataset implementing <see cref="IFogRowProviderDataset&lt;T&gt;"/>.
    /// </summary>
	public interface IFogDependentOnDatasetChanges<in T> 
			where T : IFogObservableRowProvider
	{
        /// <summary>
        /// Action to call when an item was removed in the parent object class.
        /// </summary>
		void OnParentItemRemoved(T item);

        /// <summary>
        /// Action to call when an item was renamed in the parent object class.
        /// </summary>
		void OnParentItemRenamed(string oldId, T item);

        /// <summary>
        /// Action to call when an item was copied in the parent object class.
        /// </summary>
		void OnParentItemCopied(T parentItem, T newItem);

        /// <summary>
        /// Action to call when all items in the parent object class were removed 
        /// (for example, when the parent object class was truncated).
        /// </summary>
		void OnAllParentItemsRemoved();
	}
}
