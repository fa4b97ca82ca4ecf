/*
 * Produces unused identifiers made of a prefix plus a positive number for new elements. The
 * numbers already taken come from two places. The first is the face IDs stored in the element's
 * table, found with a LIKE query and parsed. The second is the IDs of objects with status New in
 * the element's object group. FillNewNamesList then hands out the lowest numbers missing from that
 * combined set. Hull elements use the project metadata prefix; every other class uses its own
 * prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project
{
	public class FogNewNameGenerationStrategy : IFogNewNameGenerationStrategy
	{
		#region IFogNewNameGenerationStrategy Members

		public IFogProject Project { get; set; }
		IFogStructure Structure { get{ return Project.Structure; } }

		#region Get FreeNames
		public string GetFreeName(IFogElement fogElement, string prefix)
		{
			var names = GetFreeNames(fogElement, prefix, 1);
			// Falls back to the prefix followed by 1 only when the list comes back null or empty;
			// with a count of 1, FillNewNamesList returns exactly one name.
			return (names != null && names.Count > 0) ? names[0] : prefix + 1;
		}
		public string GetFreeName(IFogElement fogElement)
		{
			// Hull elements are named with the project-wide prefix from metadata; every other
			// class uses the element's own prefix.
			return fogElement.ClassType == ObjectClassType.FOG_OBJECT_HULL
					   ? (GetFreeName(fogElement, Project.Metadata.Prefix))
					   : (GetFreeName(fogElement, fogElement.Prefix));
		}
		public IList<string> GetFreeNames(IFogElement fogElement, string prefix, int count)
		{
			// Table rows are read first and unsaved New objects are added to the same set, so a
			// number held only in memory is not handed out a second time.
			var usedSuffixes = CollectUsedSuffixes(fogElement, prefix);
			AddNotCreateFogObjectSuffixes(fogElement, prefix, usedSuffixes);

			var freeNames = FillNewNamesList(prefix, count, usedSuffixes);

			usedSuffixes.Clear();
			return freeNames;
		}

		/// <summary>
		/// Walks upward from 1 and keeps each number not in the set until count names are
		/// collected; e.g. prefix F, used {1,2,4}, count 3 gives F3, F5, F6. A count of zero or
		/// less returns an empty list.
		/// </summary>
		static List<string> FillNewNamesList(string prefix, int count, HashSet<int> usedSuffixes)
		{
			var freeNames = new List<string>();
			int foundNumber = 0;
			int potentialNumber = 0;
			while (foundNumber < count)
			{
				potentialNumber++;
				if (!usedSuffixes.Contains(potentialNumber))
				{
					foundNumber++;
					freeNames.Add(prefix + potentialNumber);
				}
			}
			return freeNames;
		}

		/// <summary>
		/// The group is looked up by the table's dataset name; when no element or group matches,
		/// the set is left unchanged. Unlike table face IDs, these IDs are parsed whole, so any
		/// text after an underscore makes TryParse fail and the ID is skipped.
		/// </summary>
		void AddNotCreateFogObjectSuffixes(IFogElement fogElement, string prefix, HashSet<int> usedSuffixes)
		{
			ITable table = fogElement.ESRITable;
			var dataset = (IDataset) table;
			var element = Structure.GetElementByDatabaseName(dataset.Name);
			var objectGroup = element == null ? null : element.FOGObjectGroup;
			if (objectGroup != null)
			{
				var objects = objectGroup.GetObjects(FogObjectStatus.New);
				foreach (var obj in objects)
				{
					string id = obj.ID;
					int suffix;
					if (id.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase) && 
						int.TryParse(id.Substring(prefix.Length), out suffix) &&
						suffix > 0 && !usedSuffixes.Contains(suffix))
					{
						usedSuffixes.Add(suffix);
					}
				}
			}
		}

		static HashSet<int> CollectUsedSuffixes(IFogElement fogElement, string prefix)
		{
			ITable table = fogElement.ESRITable;
			int faceIDFieldIndex = fogElement.Fields.FaceIDField.ESRIIndex;
			string fieldName = table.Fields.get_Field(faceIDFieldIndex).Name;
			var dataset = (IDataset) table;
			// The LIKE wildcard differs between workspace types, so it is asked from the workspace
			// rather than written into the query text.
			string specialChar = GdbUtils.GetSpecialCharacter(dataset.Workspace, esriSQLSpecialCharacters.esriSQL_WildcardManyMatch);

			var usedSuffixes = new HashSet<int>();
			// Single quotes are doubled so the prefix stays inside the SQL string literal.
			string escapedPrefix = prefix == null ? null : prefix.Replace("'", "''");
			IQueryFilter filter = GdbUtils.CreateQueryFilter(fieldName, String.Format("{0} LIKE '{1}{2}'", fieldName, escapedPrefix, specialChar));

			using (FOGCursor cursor = FOGCursor.MakeSearchCursor(table, filter, true))
			{
				foreach (IRow row in cursor.Rows)
				{
					string faceId = GdbUtils.GetRowValue(row, faceIDFieldIndex) as string;
					// Rows are checked again in code with a case-insensitive prefix match, and
					// null or empty IDs are skipped.
					if (string.IsNullOrEmpty(faceId) || !faceId.StartsWith(prefix, StringComparison.CurrentCultureIgnoreCase))
					{
						continue;
					}
					faceId = faceId.Substring(prefix.Length);
					// Only the part before the first underscore counts: F12_3 yields 12. An
					// underscore directly after the prefix (index 0) is not cut, so F_3 fails to
					// parse and is ignored.
					int numbElementIndex = faceId.IndexOf("_");
					if (numbElementIndex > 0)
					{
						faceId = faceId.Substring(0, numbElementIndex);
					}
					int suffix;
					// Zero, negative and non-numeric suffixes are not recorded.
					if (int.TryParse(faceId, out suffix) && suffix > 0 && !usedSuffixes.Contains(suffix))
					{
						usedSuffixes.Add(suffix);
					}
				}
			}
			
			// The filter is released only after the cursor that used it has been disposed.
			CommonUtils.ReleaseComObject(filter);
			return usedSuffixes;
		}

		#region GetFreeNames(Obsolete)
		public IList<string> GetFreeNames(IFogElement fogElement, int count)
		{
			return fogElement.ClassType == ObjectClassType.FOG_OBJECT_HULL
					   ? (GetFreeNames(fogElement, Project.Metadata.Prefix, count))
					   : (GetFreeNames(fogElement, fogElement.Prefix, count));
		}
		#endregion

		#endregion
		
		#endregion
	}
}
