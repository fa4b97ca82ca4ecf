/*
 * Works out how each runoff source in a batch of assignments is connected. Each batch method
 * collects the distinct source ids, fetches the types of all referenced inlets in one lookup, then
 * analyses every source's own assignments against that dictionary. The single-result methods run a
 * batch and keep its first entry. The assignments are enumerated several times, so they must yield
 * the same items on every pass.
 */
using FOG.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.Catchment
{
    internal sealed class He7RunoffSourceConnectionTypeBatchFinder : He7RunoffSourceConnectionTypeFinder
    {
        public IEnumerable<IHe7RunoffSourceSingleConnectionType> FindSingleConnectionTypes(
            IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            // Null or empty source ids are skipped, so assignments without a source produce no
            // result.
            IEnumerable<string> runoffSourceIds = CollectRunoffSourceIdsInvolvedIntoConnections(assignments);
            // One lookup covers every distinct InletId in the batch, including unassigned rows.
            Dictionary<string, HeSewerType> connectionPointTypesById = CollectConnectionPointTypes(assignments);
            return CollectSingleRunoffSourceConnectionTypes(runoffSourceIds, connectionPointTypesById, assignments);
        }

        /// <summary>
        /// Finds the multiple connection types (sanitary and storm inlet) for every runoff source
        /// named in the assignments, using one connection point query for the whole batch.
        /// </summary>
        public IEnumerable<IHe7RunoffSourceMultipleConnectionType> FindMultipleConnectionTypes(
            IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            IEnumerable<string> runoffSourceIds = CollectRunoffSourceIdsInvolvedIntoConnections(assignments);
            Dictionary<string, HeSewerType> connectionPointTypesById = CollectConnectionPointTypes(assignments);
            var multipleRunoffSourceConnections = new List<IHe7RunoffSourceMultipleConnectionType>();
            foreach (string runoffSourceId in runoffSourceIds)
            {
                var multipleConnectionType = new He7RunoffSourceMultipleConnectionType { RunoffSourceId = runoffSourceId };
                // Each source is analysed against only its own rows, filtered again from the full
                // batch.
                multipleConnectionType.AnalyzeConnections(assignments.Where(a => a.SourceId == runoffSourceId).ToList(), connectionPointTypesById);
                multipleRunoffSourceConnections.Add(multipleConnectionType);
            }
            return multipleRunoffSourceConnections;
        }

        /// <summary>
        /// Like FindSingleConnectionType: the first result, or an entry with Unknown type built
        /// from runoffSourceId.
        /// </summary>
        public IHe7RunoffSourceMultipleConnectionType FindMultipleConnectionType(IFogElement element, string runoffSourceId, IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            return FindMultipleConnectionTypes(assignments).FirstOrDefault()
                ?? new He7RunoffSourceMultipleConnectionType { RunoffSourceId = runoffSourceId };
        }

        private IEnumerable<string> CollectRunoffSourceIdsInvolvedIntoConnections(
            IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            // The result is lazy and deduplicated, and it is enumerated only when the caller loops
            // over it.
            return assignments
                .Cast<IFogRunoffSourceAssignment>()
                .Where(row => !String.IsNullOrEmpty(row.SourceId))
                .Select(row => row.SourceId)
                .Distinct();
        }

        public IHe7RunoffSourceSingleConnectionType FindSingleConnectionType(IFogElement element, string runoffSourceId, IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            // The first entry comes from the whole batch and is not matched against
            // runoffSourceId, so with one source's assignments it is that source's entry.
            IHe7RunoffSourceSingleConnectionType singleConnectionType = FindSingleConnectionTypes(assignments).FirstOrDefault();
            if (singleConnectionType == null)
            {
                // With no source ids in the batch, this is a fresh entry whose SewerType is
                // Unknown, as set by its constructor, and whose ConnectionId is null.
                singleConnectionType = new He7RunoffSourceSingleConnectionType {RunoffSourceId = runoffSourceId};
            }
            return singleConnectionType;
        }
    }
}
