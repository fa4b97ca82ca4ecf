using System;

namespace FOG.Interfaces
{
	/// <summary>
	/// Creates row provider datasets.
	/// </summary>
	public interface IFogRowProviderDatasetFactory
	{
		/// <summary>
		/// Creates the dataset either for the element with the given name or for the given
		/// implementation type.
		/// </summary>
		IFogRowProviderDataset CreateDataset(string elementName);
		IFogRowProviderDataset CreateDataset(Type implementationType);
	}
}
