/*
 * Collects the distinct non-empty ConnectionPointID values of an element's rows into a set,
 * reading only the OID and that field through a search cursor.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative;

internal static class He7ConnectionPointIdsProvider
{
	public static HashSet<string> GetConnectionPointIds(IFogElement connectionPointElement)
	{
		HashSet<string> hashSet = new HashSet<string>();
		string query = connectionPointElement.FieldIsNotNullOrEmptyString("ConnectionPointID");
		IQueryFilter filter = GdbUtils.CreateQueryFilter(connectionPointElement.MakeFieldsList(addOid: true, addShape: false, "ConnectionPointID"), query);
		using (FOGCursor fOGCursor = FOGCursor.MakeSearchCursor(connectionPointElement, filter, true))
		{
			foreach (IRow row in fOGCursor.Rows)
			{
				string rowValue = connectionPointElement.GetRowValue<string>(row, "ConnectionPointID");
				// HashSet.Add ignores repeats, so rows that share an ID give a single entry.
				hashSet.Add(rowValue);
			}
		}
		return hashSet;
	}
}
