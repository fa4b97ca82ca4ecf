using System.Collections.Generic;
using System.Linq;

namespace FOG.Interfaces
{
	/// <summary>
	/// IFogRowNameCollection interface
	/// </summary>
	public interface IFogRowNameCollection
	{
		/// <summary>
		/// Add Rowname to IFog Rowcollection
		/// </summary>

		void Add(IFogRowName name);

		/// <summary>
		/// add a collection of Rows
		/// </summary>
		void Add(IEnumerable<IFogRowName> names);


		/// <summary>
		/// Tells whether the given row name is already in the collection, for example to avoid
		/// adding it twice.
		/// </summary>
		bool Contains(IFogRowName name);

		/// <summary>
		/// Gets all from group.
		/// </summary>
		IFogElementRowNames GetAllFromGroup(IFogElement element);

		/// <summary>
		/// Gets the elements.
		/// </summary>
		IEnumerable<IFogElement> Elements { get; }

		/// <summary>
		/// Clear
		/// </summary>
		void Clear();
	}
}
