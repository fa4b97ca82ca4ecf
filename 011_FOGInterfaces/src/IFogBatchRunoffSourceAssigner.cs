namespace FOG.Interfaces
{
	/// <summary>
	/// Automatically assigns connection and connection point features to all runoff sources and catchments of a project.
	/// The interface is implemented by the category object, which delegates basic functionality to the
	/// runoff source type's singleton.
	/// </summary>
	public interface IFogBatchRunoffSourceAssigner
	{
		/// <summary>
		/// Performs actual operation.
		/// </summary>
		void Assign();

		/// <summary>
		/// Returns results of the operation.
		/// </summary>
		IFogBatchRunoffSourceAssignerResults Results { get; }
	}
}
