/*
 * Builds queries that restrict an element to the items listed for one group. GetGroupItems
 * searches the group feature table for rows whose group ID matches and whose item dataset name
 * equals the target's DB name. It collects their non-empty item IDs into a set. MakeGroupQuery
 * turns that set into an ID-in-list query on the target's ID field.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groups
{
    internal static class He7GroupQueryHelper
    {
        public static string MakeGroupQuery(IFogElement targetElement, string groupId)
        {
            var validItems = GetGroupItems(targetElement, groupId);

            // An empty group takes the FogQueryConstructor.False branch instead of building an ID
            // list with no entries.
            return validItems.Count > 0
                    ? FogQueryConstructor.IdFieldInList(targetElement, targetElement.Fields.IDFieldName, validItems)
                    : FogQueryConstructor.False(targetElement);
        }

        public static HashSet<string> GetGroupItems(IFogElement targetElement, string groupId)
        {
            string targetName = targetElement.DBName;

            var groupItems = targetElement.Structure[He7StructureConstants.GroupFeatures.ELEMENT_NAME];

            string groupIdExpression = FogQueryConstructor.FieldEquals(groupItems, He7StructureConstants.GroupFeatures.GROUP_ID, groupId);
            string datasetNameExpression = FogQueryConstructor.FieldEquals(groupItems, He7StructureConstants.GroupFeatures.ITEM_DATASET_NAME, targetName);

            // Both conditions are required, so group entries for other datasets sharing the group
            // ID are excluded.
            string queryFilter = FogQueryConstructor.And(groupIdExpression, datasetNameExpression);

            var field = GdbUtils.CreateQueryFilter(string.Empty, queryFilter);

            var validItems = new HashSet<string>();
            using (var rowsCursor = FOGCursor.MakeSearchCursor(groupItems, field, true))
            {
                foreach (var row in rowsCursor.Rows)
                {
                    var itemId = groupItems.GetRowValue<string>(row, He7StructureConstants.GroupFeatures.ITEM_ID);
                    // Null or empty item IDs are skipped, and the HashSet keeps an ID listed by
                    // several rows only once.
                    if (string.IsNullOrEmpty(itemId) == false)
                    {
                        validItems.Add(itemId);
                    }
                }
            }
            return validItems;
        }

    }
}
