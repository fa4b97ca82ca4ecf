using System;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
	/// <summary>
	/// Not exposed interface for working with special "dependent" datasets which items depend on parent dataset items.
	/// </summary>
	/// <typeparam name="T">Type of editable items.</typeparam>
	public interface IHe7DependentSpecificObjectDataset<T> : IHe7DependentSpecificObjectDataset
		where T : IFogRowProvider
	{
		/// <summary>
		/// Gets the editable items collection.
		/// </summary>
		IFogRowProviderCollection<T> EditableItems { get; }

		/// <summary>
		/// All dataset items.
		/// </summary>
		IFogRowProviderCollection<T> Items { get; }

		/// <summary>
		/// Loads items for the given parent.
		/// </summary>
		/// <param name="parentId">Parent ID.</param>
		void LoadForSingleParent( string parentId );
	}
}
