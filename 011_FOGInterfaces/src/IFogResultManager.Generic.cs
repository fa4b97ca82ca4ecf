using System.Linq;

namespace FOG.Interfaces
{
	/// <summary>
	/// Main object for managing imported results for one project.
	/// Represents a container of imported objects - results.
	/// Also generates results reports.
	/// </summary>
	public interface IFogResultManager<T> : IFogResultManager where T : IFogResultName
	{
		/// <summary>
		/// Gets result names dataset
		/// </summary>
		IFogSimpleRowProviderDataset<T> ResultNamesDataset { get; }

		/// <summary>
		/// Gets results names
		/// </summary>
		IFogResultNamesList<T> ResultNames { get; }

		/// <summary>
		/// Updates the result name collection to actual values from dataset
		/// </summary>
		void UpdateLoadedResults();
	}
}
