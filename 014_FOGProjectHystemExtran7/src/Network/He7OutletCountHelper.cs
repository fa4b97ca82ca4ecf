/*
 * Counts manholes whose ManholeID is in the given list and that also match an optional extra
 * filter. An empty ID list returns 0 without querying the table.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;


namespace FOG.Project.HystemExtran7.Network
{
	internal static class He7OutletCountHelper
	{
		public static int GetNumberOfOutlets(IFogStructure structure, string[] manholeIds, string manholeQuery)
		{
			if (manholeIds.Length == 0)
			{
				return 0;
			}
			IFogElement manholeElement = structure["Manhole"];
			string pipeFilter = FogQueryConstructor.IdFieldInList(manholeElement, "ManholeID", manholeIds);
			if (manholeQuery != null)
			{
				// A null manholeQuery leaves the filter as the ID list alone.
				pipeFilter = FogQueryConstructor.And(pipeFilter, manholeQuery);
			}

			var fields = FogQueryConstructor.MakeFieldsList(manholeElement, false, false, "ManholeID", "Outlet");
			var query = GdbUtils.CreateQueryFilter(fields, pipeFilter);
			return manholeElement.ESRITable.RowCount(query);
		}
	}
}
