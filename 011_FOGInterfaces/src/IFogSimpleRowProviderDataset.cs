using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Row provider dataset holding items of one type.
	/// </summary>
	public interface IFogSimpleRowProviderDataset<T> : IFogRowProviderDataset, IObjectConstructorFactory<T> where T : IFogObservableRowProvider
	{
		IFogRowProviderCollection<T> Items { get; }
		/// <summary>
		/// Items that are still present, as opposed to those in Items that are only marked for
		/// deletion.
		/// </summary>
		IEnumerable<T> ActualItems { get; }
	}
}
