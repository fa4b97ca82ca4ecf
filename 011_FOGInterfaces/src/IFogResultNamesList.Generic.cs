using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// List of names of FOG results simulation results
	/// </summary>
	public interface IFogResultNamesList<T> : IFogResultNamesList where T : IFogResultName
	{
		/// <summary>
		/// Gets or sets the dataset of result names.
		/// </summary>
		IFogSimpleRowProviderDataset<T> ResultNamesDataset { get; set; }
	}
}
