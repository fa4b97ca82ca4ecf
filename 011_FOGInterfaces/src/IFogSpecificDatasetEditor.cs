namespace FOG.Interfaces
{
	/// <summary>
	/// Allows the user to edit individual special dataset.
	/// </summary>
	public interface IFogSpecificDatasetEditor
	{
		/// <summary>
		/// The overloads open the editor by visibility flag, by object ID, by type or by ID string.
		/// </summary>
		void ShowWindow(bool value);
		void ShowWindow(int oid);
		void ShowWindow(short type);
		void ShowWindow(string id);
		/// <summary>
		/// Raised when the editor changes the database.
		/// </summary>
		event DatasetChanged OnChangeDatabase;
		FogHelpCodes HelpCode { get; }
	}
}
