namespace FOG.Interfaces
{
	/// <summary>
	/// Repository of results for single project
	/// </summary>
	public interface IFogResultRepository
	{
		/// <summary>
		/// Gets or sets the project
		/// </summary>
		IFogProject Project { get; set; }

		/// <summary>
		/// Gets the root directory of the project
		/// </summary>
		string RootDirectory { get; }

		/// <summary>
		/// True when no computation folder is set for the project.
		/// </summary>
		bool ComputationFolderUnspecified { get; }
		/// <summary>
		/// True when a computation folder is set but cannot be used.
		/// </summary>
		bool ComputationFolderInvalid { get; }
		/// <summary>
		/// Re-reads the computation root, which may change RootDirectory and both flags above.
		/// </summary>
		void UpdateComputationRootLocation();
	}
}
