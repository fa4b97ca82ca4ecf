using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
	/// <summary>
	/// Database context: its data sets, looked up by internal or database name.
	/// </summary>
	public interface IFogDbContext
	{
		/// <summary>
		/// All data sets in this context.
		/// </summary>
		IEnumerable<IFogDataLayerSet> Elements { get; }

		/// <summary>
		/// Retrieves a dataset by its name
		/// (e.g. selecting a parcel by its number).
		/// </summary>
		/// <returns>A dataset with the specified name.</returns>
		/// <exception cref="KeyNotFoundException">Dataset with the specfied name was not found.</exception>
		IFogDataLayerSet this[string fogName] { get; }

		/// <summary>
		/// Retrieves a dataset by its database name.
		/// (e.g. selecting a parcel layer by its database name.)
		/// </summary>
		IFogDataLayerSet GetElementByDatabaseName(string databaseName);

		/// <summary>
		/// Workspace holding the data.
		/// </summary>
		IWorkspace Workspace { get; }
		/// <summary>
		/// Releases the context; do not use it afterwards.
		/// </summary>
		void Destroy();
	}

	/// <summary>
	/// A database-wrapping object, that is used for a database or database-like storage.
	/// </summary>
	public interface IFogDbContext<out TElement> : IFogDbContext
		where TElement : class, IFogDataLayerSet
	{
		/// <summary>
		/// The same data sets typed as TElement.
		/// </summary>
		new IEnumerable<TElement> Elements { get; }

		/// <summary>
		/// Retrieves a feature by its name
		/// (e.g. selecting a parcel by its number).
		/// </summary>
		/// <returns>A feature with the specified name.</returns>
		/// <exception cref="KeyNotFoundException">Feature with the specfied name was not found.</exception>
		new TElement this[string fogName] { get; }
	}
}
