/*
 * Generates ids that do not collide with ids already present in one or more element tables.
 * InitializeWithExistingIds resets the counter and loads every non-null value of each element's ID
 * field into a set. It must be called before any other member, because the set stays null until
 * then. Each generated id is added to the set, so it is never handed out twice.
 */
using System;
using System.Collections.Generic;

using FOG.Common;
using FOG.Interfaces;

using ESRI.ArcGIS.Geodatabase;

using FOG.Common.ArcGisSystem;

namespace FOG.Project.Network.Construction.Naming
{
	public class FogNamingStrategy : IFogNamingStrategy
	{
		private int m_counter;

		protected HashSet<string> ExistingIds { get; private set; }
		public HashSet<string> GetExistingIds()
		{
			// Returns a copy, so callers cannot change the strategy's set through it.
			return new HashSet<string>(ExistingIds);
		}

		public void InitializeWithExistingIds(params IFogElement[] elements)
		{
			ResetGenerator();
			ExistingIds = new HashSet<string>();

			foreach (IFogElement element in elements)
			{
				AppendIdsFromElement(element);
			}
		}

		private void AppendIdsFromElement(IFogElement element)
		{
			var idField = element.Fields.IDField;
			var filter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(element, true, false, idField.InternalName), String.Empty);
			// Only rows whose ID field is not null are read, so null ids never enter the set.
			filter.WhereClause = FogQueryConstructor.FieldIsNotNull(idField.ESRIName);

			using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element.ESRITable, filter, true))
			{
				foreach (IRow row in cursor.Rows)
				{
					// The value is converted to a string, so numeric ids are compared as text.
					string id = Convert.ToString(GdbUtils.GetRowValue(row, idField.ESRIIndex));
					
					AddNewId(id);
				}
			}

			// The filter is released only after the cursor has been disposed.
			CommonUtils.ReleaseComObject(filter);
		}

		protected void AddNewId(string id)
		{
			if (!ExistingIds.Contains(id))
			{
				ExistingIds.Add(id);
			}
		}

		#region IFogNamingStrategy implementation
		public void AppendNewlyCreatedId(string id)
		{
			AddNewId(id);
		}

		public void ResetGenerator()
		{
			m_counter = 0;
		}

		public virtual string GetNextUniqueId(string originalId)
		{
			return GetNextUniqueIdNotEqualToBase(originalId);
		}

		/// <summary>
		/// For example, with base "Pipe" and existing {"Pipe_1"}, the base becomes "Pipe_".
		/// "Pipe_1" is skipped, and "Pipe_2" is returned and recorded. A null base becomes "" and
		/// yields "_1", "_2" and so on.
		/// </summary>
		public virtual string GetNextUniqueIdNotEqualToBase(string idBase)
		{
			if (idBase == null)
			{
				idBase = String.Empty;
			}

			string newIdBase = idBase;
			if (!newIdBase.EndsWith("_"))
			{
				newIdBase += "_";
			}
			
			string suggestedId;
			do
			{
				suggestedId = GetNextIdSuggestion(newIdBase);
			}
			while (ExistingIds.Contains(suggestedId));
			AddNewId(suggestedId);
			
			return suggestedId;
		}

		private string GetNextIdSuggestion(string newIdBase)
		{
			// m_counter is shared across all bases and only ResetGenerator sets it back to zero.
			// After "Pipe_2", a call with base "Valve" starts at "Valve_3".
			return String.Format("{0}{1}", newIdBase, ++m_counter);
		}
		#endregion
	}
}
