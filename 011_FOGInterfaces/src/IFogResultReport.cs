namespace FOG.Interfaces
{
	/// <summary>
	/// Represents an individual report for a particular result.
	/// </summary>
	public interface IFogResultReport
	{
		/// <summary>
		/// Retrieves report name
		/// </summary>
		string Name { get; }
		/// <summary>
		/// Report caption shown when executed
		/// </summary>
		string Caption { get; }
		/// <summary>
		/// Produces the report for the current result; Caption is what the user sees while it runs.
		/// </summary>
		void Execute();
	}
}
