/*
 * Turns a group choice into a geodatabase query over an element's feature class. Group membership
 * is read from the GroupFeatures table, whose rows pair a GroupId and an ElementType with an
 * ElementId; the matching ids become an ID-in-list clause on the target element. Meta groups union
 * the ids of their sub-groups, and for manholes and pipes the ids of related elements in the same
 * group can be folded in.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.GroupFiltering
{
    internal static class He7GroupQueryHelper
    {
        /// <summary>
        /// Null means no filtering: it is returned for a missing group as well as for the All and
        /// Selection types, which restrict nothing by group.
        /// </summary>
        public static IQueryFilter MakeGroupQueryFilter(IFogElement targetElement, IHe7GenericGroupFilter genericGroup, bool includeDependentElements, string fields)
        {
            if (genericGroup == null || genericGroup.Type == EGroupFilterType.All || genericGroup.Type == EGroupFilterType.Selection)
                return null;
            return GdbUtils.CreateQueryFilter(fields, MakeGroupQuery(targetElement, genericGroup, includeDependentElements));
        }

        public static string MakeGroupQuery(IFogElement targetElement, IHe7GenericGroupFilter genericGroup, bool includeDependentElements)
        {
            if (genericGroup.Type == EGroupFilterType.All)
                return string.Empty;
            if (genericGroup.Type == EGroupFilterType.Selection)
                return string.Empty;

            var idList = GetGroupItems(targetElement, genericGroup, includeDependentElements);
            // An empty group gives an always-false clause rather than an empty id list, so the
            // query returns no rows.
            if(idList.Count <= 0)
                return FogQueryConstructor.False(targetElement);
            return FogQueryConstructor.IdFieldInList(targetElement, targetElement.Fields.IDFieldName, idList);
        }

        /// <summary>
        ///  The group is either of type MetaGroup or SingleGroup
        ///  returns names of all elements in the group
        /// </summary>
        public static HashSet<string> GetGroupItems(IFogElement targetElement, IHe7GenericGroupFilter group, bool includeDependentElements)
        {
            if (group == null)
                throw new System.ArgumentException("group is null");
            if (group.Type != EGroupFilterType.MetaGroup && group.Type != EGroupFilterType.SingleGroup)
                throw new System.ArgumentException("unsupported group type");

            if (group.Type == EGroupFilterType.SingleGroup)
                return GetGroupItems(targetElement, group.Name, includeDependentElements);

            var idList = new HashSet<string>();
            // Each sub-group's ids are merged into one set, so an element listed in two sub-groups
            // appears once.
            foreach (var subGroup in ((IHe7MetaGroupFilter)group).Groups)
                idList.UnionWith(GetGroupItems(targetElement, subGroup.Name, includeDependentElements));
            return idList;
        }

        private static HashSet<string> GetGroupItems(IFogElement targetElement, string groupId, bool includeDependentElements)
        {
            // Rows are matched on the target's database name as ElementType, so one group can hold
            // ids of several element kinds and only those of this kind are picked up.
            var elementType = targetElement.DBName;
            var groupFeaturesElement = targetElement.Structure["GroupFeatures"];

            var condition1 = FogQueryConstructor.FieldEquals(groupFeaturesElement, "GroupId", groupId);
            var condition2 = FogQueryConstructor.FieldEquals(groupFeaturesElement, "ElementType", elementType);
            var whereClause = FogQueryConstructor.And(condition1, condition2);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, whereClause);
            var idList = new HashSet<string>();
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(groupFeaturesElement, queryFilter, true))
            {
                foreach (var row in cursor.Rows)
                {
                    var elementId = groupFeaturesElement.GetRowValue<string>(row, "ElementId");
                    // Rows with a null or empty ElementId are skipped.
                    if (!string.IsNullOrEmpty(elementId))
                        idList.Add(elementId);
                }
            }

            if (!includeDependentElements)
                return idList;

            // Dependent ids are looked up with includeDependentElements set to false, so the
            // expansion goes only one level deep. Example: group G1 holding manhole M1 and basin
            // B1 gives {M1, B1} for the Manhole element.
            if (targetElement.InternalName == "Manhole")
            {
                var structure = targetElement.Structure;
                idList.UnionWith(GetGroupItems(structure["Basin"], groupId, false));
                idList.UnionWith(GetGroupItems(structure["Soakaway"], groupId, false));
                idList.UnionWith(GetGroupItems(structure["Outlet"], groupId, false));
            }

            // Pipes gather the ids of the weirs, pumps, orifices, valves, throttles and Q and H
            // controllers in the same group; other element kinds get no extra ids.
            if (targetElement.InternalName == "Pipe")
            {
                var structure = targetElement.Structure;
                idList.UnionWith(GetGroupItems(structure["Weir"], groupId, false));
                idList.UnionWith(GetGroupItems(structure["Pump"], groupId, false));
                idList.UnionWith(GetGroupItems(structure["Orifice"], groupId, false));
                idList.UnionWith(GetGroupItems(structure["Valve"], groupId, false));
                idList.UnionWith(GetGroupItems(structure["Throttle"], groupId, false));
                idList.UnionWith(GetGroupItems(structure["QController"], groupId, false));
                idList.UnionWith(GetGroupItems(structure["HController"], groupId, false));
            }

            return idList;
        }
    }
}
