using System;

namespace FOG.Interfaces
{
	/// <summary>
	/// Dataset of row providers of one element.
	/// </summary>
	public interface IFogRowProviderDataset : IDisposable
	{
		IFogElement Element { get; }
		/// <summary>
		/// Throws on failure; use LoadDataRemovingFailures to get the faulty rows back as a report.
		/// </summary>
		void LoadData();
		IFogRowProvidingDatasetLoadingError LoadDataRemovingFailures();
		/// <summary>
		/// Returns whether saving succeeded.
		/// </summary>
		bool SaveData();
	}
}
