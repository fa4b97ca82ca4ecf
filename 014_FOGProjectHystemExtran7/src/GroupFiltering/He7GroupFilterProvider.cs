/*
 * Resolves a standardized group name to a filter object from a freshly built meta group collection
 * of the given structure. A name wrapped in angle brackets selects a meta group by its inner name.
 * Any other name is looked up as a plain group, first inside each meta group and then among groups
 * outside all meta groups, and the first match wins. Empty, null or unmatched names give null.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.GroupFiltering
{
    class He7GroupFilterProvider
    {
        public static IHe7GenericGroupFilter GetGroupFilterFromStandarizedGroupName(IFogStructure structure, string standardizedGroupName)
        {
            if (!string.IsNullOrEmpty(standardizedGroupName))
            {
                IHe7MetaGroupFilterCollection metaGroupFilterCollection = new He7MetaGroupFilterCollection(structure);

                // The length check keeps "<>" out of this branch, so it is searched as a plain
                // group name; "<Area1>" yields the meta group name "Area1".
                if (standardizedGroupName.StartsWith("<") && standardizedGroupName.EndsWith(">") && standardizedGroupName.Length >= 3)
                {
                    string metaGroupName = standardizedGroupName.Substring(1, standardizedGroupName.Length - 2);
                    foreach (var metaGroup in metaGroupFilterCollection.MetaGroups)
                    {
                        if (metaGroup.Name == metaGroupName)
                        {
                            return metaGroup;
                        }
                    }
                }
                else
                {
                    foreach (var metaGroup in metaGroupFilterCollection.MetaGroups)
                    {
                        foreach (var group in metaGroup.Groups)
                        {
                            if (group.Name == standardizedGroupName)
                            {
                                return group;
                            }
                        }
                    }

                    foreach (var group in metaGroupFilterCollection.GroupsNotContainedInAnyMetaGroup)
                    {
                        if (group.Name == standardizedGroupName)
                        {
                            return group;
                        }
                    }
                }
            }

            return null;
        }
    }
}
