namespace FOG.Interfaces
{
	/// <summary>
	/// Errors raised while loading a row provider dataset.
	/// </summary>
	public interface IFogRowProvidingDatasetLoadingError
	{
		IFogRowProviderLoadingExceptionBinding[] Errors { get; }
		/// <summary>
		/// True when Errors holds at least one entry, in which case one of the resolve methods
		/// should be called.
		/// </summary>
		bool IsError { get; }
		void ResolveByDeletingRowsWithErrors();
		/// <summary>
		/// The other options are to delete the failing rows or to unload the whole dataset.
		/// </summary>
		void ResolveByRenamingDuplicates();
		void UnloadDataset();
	}
}
