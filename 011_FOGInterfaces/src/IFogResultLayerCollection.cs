/*
 * Contract for a set of result layer descriptions keyed by layer name, with enumeration through
 * Values and a count.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Collection of <see cref="IFogResultLayerInfo"/>.
	/// </summary>
	public interface IFogResultLayerCollection
	{
		int LayersCount { get; }
		IEnumerable<IFogResultLayerInfo> Values { get; }
		bool ContainsKey(string layerName);
		IFogResultLayerInfo this[string layerName] { get; }
		void Add(IFogResultLayerInfo layerDesc);
	}
}
