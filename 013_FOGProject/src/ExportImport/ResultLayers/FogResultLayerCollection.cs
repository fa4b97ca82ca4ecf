using System;
using System.Collections.Generic;

using FOG.Interfaces;

namespace FOG.Project.ExportImport.ResultLayers
{
	/// <summary>
	/// The result layer collection
	/// </summary>
	internal class FogResultLayerCollection : IFogResultLayerCollection, IFogResetableResultLayerCollection
	{
		/// <summary>
		/// The layers
		/// </summary>
		private readonly Dictionary<string, IFogResultLayerInfo> m_layers = new Dictionary<string, IFogResultLayerInfo>(StringComparer.InvariantCultureIgnoreCase);
		/// <summary>
		/// The values collection
		/// </summary>
		public IEnumerable<IFogResultLayerInfo> Values
		{
			get { return m_layers.Values; }
		}
		/// <summary>
		/// The amount of layers in the collection
		/// </summary>
		public int LayersCount
		{
			get { return m_layers.Count; }
		}
		/// <summary>
		/// Indicates if the collection contains a layer with a given name
		/// </summary>
		/// <param name="layerName">The name to look for</param>
		/// <returns>True if it contains a layer with the given name, false otherwise</returns>
		public bool ContainsKey(string layerName)
		{
			return m_layers.ContainsKey(layerName);
		}
		/// <summary>
		/// Gets an item by name from the collection
		/// </summary>
		/// <param name="layerName">The name to lookup</param>
		/// <returns>The layerdescription associated with the name</returns>
		public IFogResultLayerInfo this[string layerName]
		{
			get
			{
				IFogResultLayerInfo v;
				// An unknown name returns null instead of throwing.
				if (!m_layers.TryGetValue(layerName, out v))
					return null;

				return v;
			}
		}
		/// <summary>
		/// Adds a item to the collection of layers
		/// </summary>
		/// <param name="layerDescription">The description to add</param>
		public void Add(IFogResultLayerInfo layerDescription)
		{
			// Null layers and layers with an empty name are ignored. For a duplicate name, the
			// first layer added is kept.
			if(layerDescription == null)
				return;

			string layerName = layerDescription.Name;
			if (string.IsNullOrEmpty(layerName))
				return;

			if(!ContainsKey(layerName))
				m_layers.Add(layerName, layerDescription);
		}
		/// <summary>
		/// Clears the collection of layers
		/// </summary>
		public void Clear()
		{
			m_layers.Clear();
		}
	}
}
