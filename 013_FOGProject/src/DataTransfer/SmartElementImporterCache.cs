/*
 * Keeps imported items of type T by string id for lookup and enumeration; subclasses fill it in
 * Cache, and the base class never reads Structure.
 */
using System.Collections.Generic;
using System.Collections;

using FOG.Interfaces;

namespace FOG.Project.DataTransfer
{
	public abstract class SmartElementImporterCache<T> : IEnumerable<T> where T : class
	{
		protected Dictionary<string, T> m_items;

		protected SmartElementImporterCache()
		{
			m_items = new Dictionary<string, T>();
		}

		public IFogStructure Structure { get; set; }

		public void Add(string id, T item)
		{
			m_items.Add(id, item);
		}
		 
		public bool ContainsId(string id)
		{
			return m_items.ContainsKey(id);
		}

		/// <summary>
		/// Returns null for a null or empty id and for an unknown id, without throwing.
		/// </summary>
		public T TryGet(string id)
		{
			if (string.IsNullOrEmpty(id))
			{
				return null;
			}
			T t;
			m_items.TryGetValue(id, out t);
			return t;
		}

		public abstract void Cache();

		public IEnumerator<T> GetEnumerator()
		{
			return m_items.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
