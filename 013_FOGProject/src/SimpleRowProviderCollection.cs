/*
 * Row provider collection that also indexes providers by OID in a dictionary. A provider whose OID
 * is already held is merged into the existing entry through the base, and the collection builds an
 * "OID IN (...)" filter of the rows it holds for the base's apply step. Its write hooks are empty
 * so that derived collections can add their own table work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project
{
	public class SimpleRowProviderCollection<T> : FogRowProviderCollectionBase<T> where T : IFogRowProvider
	{
		/// <summary>
		/// Only providers with an OID of zero or more are indexed; rows with a negative OID live
		/// only in the base lists.
		/// </summary>
		protected IDictionary<int, T> m_rowProviderByOid = new Dictionary<int, T>();

		public SimpleRowProviderCollection(IFogElement element)
		{
			Element = element;
			// If the index resolved for this field is negative, the add and insert paths skip OID
			// matching.
			IdFieldFogName = Element.Fields.FaceIDFieldName;
		}
		
		#region member implement		
		
		protected override void AddUnsynchronized(T rowProvider)
		{
			// With no ID field index, providers are appended without a duplicate check and without
			// being indexed by OID.
			if (m_idFieldIndex < 0)
			{
				AddRowProviderToList(rowProvider);
				return;
			}

			int oid = rowProvider.Row.OID;
			T rowProviderInList;
			// A known OID goes to UpdateExistingRowByNew, which throws unless the existing row is
			// Deleted.
			if (m_rowProviderByOid.TryGetValue(oid, out rowProviderInList))
				UpdateExistingRowByNew(rowProviderInList, rowProvider);
			else
				RegisterNewRow(rowProvider);
		}

		protected override IFogRowProviderLoadingExceptionBinding AddUnsynchronizedRemovingIfFailed(T rowProvider)
		{
			try
			{
				AddUnsynchronized(rowProvider);
				return null;
			}
			catch (Exception ex)
			{
				// Remove uses the row's status: a Created row is dropped, any other row is marked
				// Deleted, and ItemRemoved is raised either way; the exception is returned, not
				// thrown.
				Remove(rowProvider);
				
				return new FogRowProviderLoadingExceptionBinding()
				{
					LoadingException	= ex,
					Provider			= rowProvider,
				};
			}
		}
		protected override void InsertUnsynchronized(int position, T rowProvider)
		{
			if (m_idFieldIndex < 0)
			{
				InsertRowProviderToList(position, rowProvider);
				return;
			}

			int oid = rowProvider.Row.OID;
			T rowProviderInList;
			if (m_rowProviderByOid.TryGetValue(oid, out rowProviderInList))
				UpdateExistingRowByNew(rowProviderInList, rowProvider);
			else
				RegisterNewRow(rowProvider, position);
		}

		protected override void RegisterNewRowAction(T rowProvider)
		{
			// Indexer assignment overwrites any earlier entry for the OID instead of throwing the
			// way Dictionary.Add would.
			if (rowProvider.Row.OID >= 0)
				m_rowProviderByOid[rowProvider.Row.OID] = rowProvider;
		}
		
		protected override void RemoveCreatedRowProviderAction(T rowProvider)
		{
			if (rowProvider.Row.OID >= 0)
				m_rowProviderByOid.Remove(rowProvider.Row.OID);
		}
		
		public override void Clear()
		{
			base.Clear();
			m_rowProviderByOid.Clear();
		}

		public sealed override IQueryFilter MakeStandardQuery()
		{
			string whereClause = CreateStandardWhereClause();
			if (string.IsNullOrEmpty(whereClause))
				return null;
			var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
			return queryFilter;
		}
		
		protected virtual string CreateStandardWhereClause()
		{
			// OIDs 5, -1 and 8 build ",5,8", which Substring(1) turns into "5,8", giving "<OID
			// field> IN (5,8)"; rows of every status in this collection are included.
			string whereClause = this.Aggregate(""
				, (current, rowProvider) => current + ((rowProvider.Row.OID >= 0)
				                                       ? ("," + rowProvider.Row.OID)
				                                       : ""));

			// Empty when no row has an OID of zero or more, and null then makes MakeStandardQuery
			// return a null filter.
			if (string.IsNullOrEmpty(whereClause))
				return null;
			whereClause = whereClause.Substring(1);
			return string.Format("{0} IN ({1})", Element.ESRITable.OIDFieldName, whereClause);
		}

		public override T GetByOID(int oid)
		{
			T result;
			// Returns default(T) when the OID is not indexed.
			m_rowProviderByOid.TryGetValue(oid, out result);
			return result;
		}

		protected override IFogRowProviderCollection<T> MakeNewCollection()
		{
			// The new collection shares Element and resolves the ID field again in its
			// constructor.
			return new SimpleRowProviderCollection<T>(Element);
		}

		protected override void UpdateRowAction(IRow row, T fogRow)
		{
			// Для того, чтобы производная коллекция могла бы выполнить свою запись строки
		}
		

		protected override void DeleteRowAction(IRow row)
		{
			// Для того, чтобы производная коллекция могла бы выполнить свое удаление строки
		}

		protected override void PostUpdateAction()
		{
		}
		#endregion

		public override void Dispose()
		{
			base.Dispose();
			m_rowProviderByOid = null;
		}
	}
}
