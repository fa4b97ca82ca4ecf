/*
 * Builds a snapshot of group filters from two tables: non-empty ids from "GroupId" in "Groups" and
 * from "MetaGroupId" in "MetaGroups" are read into sets. One He7MetaGroupFilter is created per
 * meta group id, and each receives the shared set of known group names. The group names listed by
 * none of those meta groups are then wrapped as standalone He7GroupFilter objects. All of this
 * runs once in the constructor, so later table changes are not reflected.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.HystemExtran7.GroupFiltering
{
    internal class He7MetaGroupFilterCollection : IHe7MetaGroupFilterCollection
    {
        /// <summary>
        /// Supplies the "Groups" and "MetaGroups" tables read in the constructor, and is passed on
        /// to every meta group filter.
        /// </summary>
        private readonly IFogStructure m_structure = null;
        private HashSet<string> m_existingGroupNames = null;
        private HashSet<string> m_existingMetaGroupNames = null;
        private HashSet<IHe7MetaGroupFilter> m_metaGroups = null;
        private HashSet<IHe7GroupFilter> m_groupsNotContainedInMetaGroups = null;

        public He7MetaGroupFilterCollection(IFogStructure structure)
        {
            m_structure = structure;
            m_metaGroups = new HashSet<IHe7MetaGroupFilter>();
            m_groupsNotContainedInMetaGroups = new HashSet<IHe7GroupFilter>();
            m_existingGroupNames = new HashSet<string>();
            m_existingMetaGroupNames = new HashSet<string>();

            // The order matters: group names must be loaded before FillMetaGroups hands that set
            // to each filter, and FillGroupsNotContained needs m_metaGroups already filled.
            GetExistingGroupNames();
            GetExistingMetaGroupNames();
            FillMetaGroups();
            FillGroupsNotContained();
        }

        public IEnumerable<IHe7MetaGroupFilter> MetaGroups
        {
            get
            {
                return m_metaGroups;
            }
        }

        public IEnumerable<IHe7GroupFilter> GroupsNotContainedInAnyMetaGroup
        {
            get
            {
                return m_groupsNotContainedInMetaGroups;
            }
        }

        private void GetExistingMetaGroupNames()
        {
            m_existingMetaGroupNames.Clear();
            var table = m_structure["MetaGroups"];
            using (var c = FOGCursor.MakeSearchCursor(table, null, true))
            {
                foreach (var row in c.Rows)
                {
                    // Null or empty ids are skipped, and duplicate ids collapse into one entry
                    // because the target is a HashSet.
                    var rowValue = table.GetRowValue<string>(row, "MetaGroupId");

                    if (!string.IsNullOrEmpty(rowValue))
                    {
                        m_existingMetaGroupNames.Add(rowValue);
                    }
                }
            }
        }

        private void GetExistingGroupNames()
        {
            m_existingGroupNames.Clear();
            var table = m_structure["Groups"];
            using (var c = FOGCursor.MakeSearchCursor(table, null, true))
            {
                foreach (var row in c.Rows)
                {
                    var rowValue = table.GetRowValue<string>(row, "GroupId");

                    if (!string.IsNullOrEmpty(rowValue))
                    {
                        m_existingGroupNames.Add(rowValue);
                    }
                }
            }
        }

        private void FillMetaGroups()
        {
            m_metaGroups.Clear();
            foreach (var metaGroup in m_existingMetaGroupNames)
            {
                // Every filter gets a reference to the same m_existingGroupNames instance, not a
                // copy.
                m_metaGroups.Add(new He7MetaGroupFilter(m_structure, m_existingGroupNames, metaGroup));
            }
        }

        private void FillGroupsNotContained()
        {
            m_groupsNotContainedInMetaGroups.Clear();
            // Collects, by Name, every group reachable through any meta group.
            var groupsByMetaGroups = new HashSet<string>();
            foreach (var metaGroup in m_metaGroups)
            {
                foreach (var group in metaGroup.Groups)
                {
                    groupsByMetaGroups.Add(group.Name);
                }
            }

            // Only names that exist in the "Groups" table are considered. With groups A, B and C
            // where the meta groups list A and B, only C is added; a name a meta group lists but
            // the table lacks is ignored.
            foreach (var group in m_existingGroupNames)
            {
                if (!groupsByMetaGroups.Contains(group))
                {
                    m_groupsNotContainedInMetaGroups.Add(new He7GroupFilter(group));
                }
            }
        }
    }
}
