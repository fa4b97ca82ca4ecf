using System.Linq;

namespace FOG.Interfaces
{
	/// <summary>
	/// Result layer collection that can be cleared.
	/// </summary>
	public interface IFogResetableResultLayerCollection
	{
		/// <summary>
		/// Removes all layers from the collection.
		/// </summary>
		void Clear();
	}
}
