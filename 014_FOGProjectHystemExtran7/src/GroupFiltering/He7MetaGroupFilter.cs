/*
 * Represents a meta group whose member groups are loaded from the MetaGroupAssignments table when
 * the object is constructed. Rows whose MetaGroupId equals this filter's name supply GroupIds.
 * Only ids found in the set of existing group names passed in become He7GroupFilter members. The
 * loaded set is exposed as Groups and is not refreshed afterwards.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.GroupFiltering
{
    class He7MetaGroupFilter : He7Filter, IHe7MetaGroupFilter
    {
        private readonly IFogStructure m_structure;
        private readonly HashSet<string> m_existingGroupNames;
        private readonly HashSet<IHe7GroupFilter> m_groups;

        public He7MetaGroupFilter(IFogStructure structure, HashSet<string> existingGroupNames, string name) : base(name)
        {
            m_structure = structure;
            m_groups = new HashSet<IHe7GroupFilter>();
            // The set is stored as given, not copied, so it must already hold every valid group
            // name when FillGroups runs next.
            m_existingGroupNames = existingGroupNames;
            FillGroups();
        }

        public override EGroupFilterType Type
        {
            get { return EGroupFilterType.MetaGroup; }
        }

        public IEnumerable<IHe7GroupFilter> Groups
        {
            get { return m_groups; }
        }

        private void FillGroups()
        {
            m_groups.Clear();

            var metaGroupAssignmentsElement = m_structure["MetaGroupAssignments"];
            var fieldlist = FogQueryConstructor.MakeFieldsList(metaGroupAssignmentsElement, true, false, "MetaGroupId", "GroupId");
            var whereClause = FogQueryConstructor.FieldEquals(metaGroupAssignmentsElement, "MetaGroupId", Name);
            var queryFilter = GdbUtils.CreateQueryFilter(fieldlist, whereClause);
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(metaGroupAssignmentsElement, queryFilter, true))
            {
                foreach (var row in cursor.Rows)
                {
                    string groupId = metaGroupAssignmentsElement.GetRowValue<string>(row, "GroupId");
                    // An assignment pointing at a missing or empty group id is ignored.
                    if (!string.IsNullOrEmpty(groupId) && m_existingGroupNames.Contains(groupId))
                        m_groups.Add(new He7GroupFilter(groupId));
                }
            }
        }

        /// <summary>
        /// Non-meta-group objects, null included, yield -1; otherwise the names are compared
        /// culture-sensitively.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = obj as IHe7MetaGroupFilter;

            if (other == null)
                return -1;

            return string.Compare(Name, other.Name, StringComparison.CurrentCulture);
        }
    }
}
