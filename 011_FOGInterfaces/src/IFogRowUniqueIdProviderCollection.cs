using System;
using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Collection of row providers identified by unique IDs.
	/// </summary>
	public interface IFogRowUniqueIdProviderCollection<T> : IFogRowProviderCollection<T> where T : IFogObservableRowProvider
	{
		/// <summary>
		/// Looks up an item by the value in the IdFieldFogName field.
		/// </summary>
		T GetById(string id);
		bool ContainsId(string id);
		/// <summary>
		/// Changes an item's ID so the lookups by ID stay consistent, and raises ItemRenamed.
		/// </summary>
		void Rename(string oldName, string newName);
		IEnumerable<IDistinguishable> AsDistinguishable();
		event EventHandler ItemRenamed;
	}
}
