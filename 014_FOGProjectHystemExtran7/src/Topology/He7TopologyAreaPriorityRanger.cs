/*
 * Sorts the groups of object ids taking part in a topology error into five priority buckets, keyed
 * by each group's feature class: building, road, water, green, and everything else.
 * PerformPriorityRanging returns the buckets in that order, or reversed for the area no-overlap
 * rule type. Structure must be set before the call, because classification compares workspaces and
 * looks up elements through it.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Topology
{
    class He7TopologyAreaPriorityRanger
    {
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// These are indexes into the five lists created in PerformPriorityRanging, so they must
        /// stay within 0 to 4.
        /// </summary>
        private const int BUILDING_PRIORITY_INDEX = 0;
        private const int ROAD_PRIORITY_INDEX = 1;
        private const int WATER_PRIORITY_INDEX = 2;
        private const int GREEN_PRIORITY_INDEX = 3;
        private const int OTHER_PRIORITY_INDEX = 4;

        public IEnumerable<IList<IGrouping<IFogTopologyFeatureClass, int>>> PerformPriorityRanging(
            IEnumerable<IGrouping<IFogTopologyFeatureClass, int>> patricipatingOidGroups,
            FogTopologyRuleType ruleType)
        {
            // All five buckets are always returned, empty ones included, so bucket position alone
            // carries the priority.
            IList<IList<IGrouping<IFogTopologyFeatureClass, int>>> rankedCollection = new List<IList<IGrouping<IFogTopologyFeatureClass, int>>>
                    {
                        new List<IGrouping<IFogTopologyFeatureClass, int>>(),
                        new List<IGrouping<IFogTopologyFeatureClass, int>>(),
                        new List<IGrouping<IFogTopologyFeatureClass, int>>(),
                        new List<IGrouping<IFogTopologyFeatureClass, int>>(),
                        new List<IGrouping<IFogTopologyFeatureClass, int>>(),
                    };

            // Groups keep their input order within each bucket.
            foreach (var participatingOidGroup in patricipatingOidGroups)
            {
                IFogTopologyFeatureClass featureClass = participatingOidGroup.Key;
                int rangedCollectionIndex = GetRangedCollectionIndex(featureClass);
                rankedCollection[rangedCollectionIndex].Add(participatingOidGroup);
            }

            // Example: groups from Building and Green give [Building], [], [], [Green], []
            // normally, and [], [Green], [], [], [Building] for AreaNoOverlap.
            if (ruleType == FogTopologyRuleType.AreaNoOverlap)
                return rankedCollection.Reverse(); // reverse the order of auto-fix priority, prioritize small areas over the large ones
            return rankedCollection;
        }

        private int GetRangedCollectionIndex(IFogTopologyFeatureClass topologyClass)
        {
            // A class outside the structure's workspace goes straight to the last bucket, without
            // an element lookup.
            if (false == GdbUtils.Equals(Structure.Workspace, GdbUtils.GetWorkspaceByFeatureClass(topologyClass.FeatureClass)))
                return OTHER_PRIORITY_INDEX;
            // The element is found by the feature class's database name. A class with no matching
            // element also falls to the last bucket.
            IFogElement element = Structure.GetElementByDatabaseName(GdbUtils.GetFeatureClassName(topologyClass.FeatureClass));
            if(null == element)
                return OTHER_PRIORITY_INDEX;

            // Both internal names "Building" and "Buildings" share the top bucket.
            if (element.InternalName == "Building" || element.InternalName == "Buildings")
                return BUILDING_PRIORITY_INDEX;
            if (element.InternalName == "Road")
                return ROAD_PRIORITY_INDEX;
            if (element.InternalName == "Water")
                return WATER_PRIORITY_INDEX;

            if (element.InternalName == "Green")
                return GREEN_PRIORITY_INDEX;

            return OTHER_PRIORITY_INDEX;

        }
    }
}
