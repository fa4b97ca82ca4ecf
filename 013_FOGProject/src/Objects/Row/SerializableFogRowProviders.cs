/*
 * Holds row providers in their original order together with an index by object id, so a
 * geodatabase row can be matched back to its existing provider. The query strategy turns the held
 * providers into a where clause. SimpleQueryStrategyForRowProviders builds an OID list filter from
 * the providers that already have an object id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.Objects.Row
{
	
	public class SerializableFogRowProviders<T> : ISerializableFogRowProviders<T> where T : IFogRowProvider
	{
		private readonly IQueryStrategyForRowProviders<T> m_queryStrategyProvider;
		private readonly List<T> m_items = new List<T>();
		private readonly Dictionary<int, T> m_itemsByOid = new Dictionary<int, T>();

		public SerializableFogRowProviders(IQueryStrategyForRowProviders<T> queryStrategyProvider, IEnumerable<T> items)
		{
			if (queryStrategyProvider == null)
			{
				throw  new ArgumentNullException("queryStrategyProvider");
			}
			m_queryStrategyProvider = queryStrategyProvider;
			foreach (var item in items)
			{
				m_items.Add(item);
				int objectId = item.Row.OID;
				// A negative OID marks a row not yet stored; it stays in the list but cannot be
				// found by OID.
				if (objectId < 0)
				{
					continue;
				}
				if (item.Row.RowStatus == FogRowStatuses.Invalid || item.Row.RowStatus == FogRowStatuses.Deleted)
				{
					//These row providers were marked as tainted for some reason and may share the oid with another item
					m_itemsByOid[objectId] = item;
					continue;
				}
				m_itemsByOid.Add(objectId, item);
			}
		}

		public T TryGetExistingItem(IRow row)
		{
			T result;
			m_itemsByOid.TryGetValue(row.OID, out result);
			return result;
		}

		public IEnumerator<T> GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public int Count
		{
			get { return m_items.Count; }
		}

		public IQueryFilter MakeStandardQuery()
		{
			string whereClause = m_queryStrategyProvider.CreateQueryFilter(m_items);
			if (string.IsNullOrEmpty(whereClause))
			{
				// No where clause yields null rather than an unfiltered query, so callers must
				// handle null.
				return null;
			}
			return GdbUtils.CreateQueryFilter(string.Empty, whereClause);
		}
	}

	public class SimpleQueryStrategyForRowProviders<T> : IQueryStrategyForRowProviders<T> where T:IFogRowProvider
	{
		public SimpleQueryStrategyForRowProviders(IFogElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			Element = element;
		}
		#region Implementation of IQueryStrategyForRowProviders<T>
		protected IFogElement Element { get; private set; }

		public virtual string CreateQueryFilter(IEnumerable<T> items)
		{
			// For OIDs 3, -1 and 7, only 3 and 7 go into the list.
			var oidList = items.Where(p => p.Row.OID >= 0).Select(p => p.Row.OID).ToArray();
			if (oidList.Length == 0)
			{
				// With no stored rows there is nothing to query, so null is returned.
				return null;
			}
			return FogQueryConstructor.OidInList(Element.ESRITable, oidList);
		}
		#endregion
	}
}
