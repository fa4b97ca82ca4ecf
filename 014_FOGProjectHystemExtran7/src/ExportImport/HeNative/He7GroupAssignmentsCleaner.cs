/*
 * Deletes rows from the GroupFeatures table whose ElementId no longer matches an existing feature
 * of that row's element type. For each mapped element name, it filters group rows by the element's
 * DBName, skips the type if no rows match, and otherwise loads all IDs of that element. It then
 * removes rows that do not match through an update cursor.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.GroupFiltering;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative;

internal class He7GroupAssignmentsCleaner
{
	private readonly IFogStructure m_structure;

	public He7GroupAssignmentsCleaner(IFogStructure structure)
	{
		m_structure = structure;
	}

	public void CleanGroupAssignments(IFogProgressBar progressBar)
	{
		string[] features = FogElementToHeTypeMapping.HeTypeByFogElementName.Keys.ToArray();
		IFogElement groupAssignmentsDataLayerSet = m_structure["GroupFeatures"];
		progressBar.Initialize("Cleaning group assignments", features.Length);
		foreach (string item in features)
		{
			progressBar.Step();
			IFogElement featureElement = m_structure[item];
			string elementType = featureElement.DBName;
			string query = groupAssignmentsDataLayerSet.FieldEquals("ElementType", elementType);
			IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, query);
			// The count check avoids loading every ID of a feature type that has no group
			// assignments.
			if (groupAssignmentsDataLayerSet.ESRITable.RowCount(filter) == 0)
			{
				continue;
			}
			HashSet<string> ids = featureElement.GetAllIds(null);
			using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(groupAssignmentsDataLayerSet.ESRITable, filter))
			{
				foreach (IRow row in cursor.Rows)
				{
					string rowValue = groupAssignmentsDataLayerSet.GetRowValue<string>(row, "ElementId");
					if (!ids.Contains(rowValue))
					{
						cursor.DeleteCurrent();
					}
				}
			}
			CommonUtils.ReleaseComObject(filter);
		}
	}
}
