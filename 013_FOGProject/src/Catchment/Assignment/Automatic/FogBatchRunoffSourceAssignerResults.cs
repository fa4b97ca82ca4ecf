/*
 * Accumulates what a batch assignment produced: the newly created OIDs per layer name, and a flag
 * for ignored sources with empty names. Add merges another result into this one, and SubmitReport
 * copies the flag into a report collector.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Automatic
{
    public class FogBatchRunoffSourceAssignerResults : IFogBatchRunoffSourceAssignerResults
    {
        public FogBatchRunoffSourceAssignerResults()
        {
            NewlyCreatedOids = new Dictionary<string, IList<int>>();
        }

        public IDictionary<string, IList<int>> NewlyCreatedOids { get; private set; }

        public bool WereSourcesWithEmptyNamesFoundAndIgnored { get; set; }

        public void Add(IFogBatchRunoffSourceAssignerResults otherResult)
        {
            // The OR keeps the flag set once any merged result has set it.
            WereSourcesWithEmptyNamesFoundAndIgnored |= otherResult.WereSourcesWithEmptyNamesFoundAndIgnored;
            AddNewlyCreatedOids(otherResult.NewlyCreatedOids);
        }

        public void AddNewlyCreatedOids(IDictionary<string, IList<int>> newlyCreatedOids)
        {
            if (newlyCreatedOids == null) return;
            foreach (var kvp in newlyCreatedOids)
            {
                // When the same layer name arrives from two merged results, the OID lists are combined.
                IList<int> existing;
                if (NewlyCreatedOids.TryGetValue(kvp.Key, out existing) && existing != null && kvp.Value != null)
                {
                    // Builds a new list, so the list held before is not modified. For example,
                    // [1,2] plus [3] gives [1,2,3], and duplicates are kept.
                    var merged = new List<int>(existing);
                    merged.AddRange(kvp.Value);
                    NewlyCreatedOids[kvp.Key] = merged;
                }
                else if (existing == null || kvp.Value != null)
                {
                    // Reached when the key is new or holds null. A null incoming list never
                    // replaces a non-null one, so an existing [1,2] with an incoming null stays
                    // [1,2].
                    NewlyCreatedOids[kvp.Key] = kvp.Value;
                }
            }
        }

        public void SubmitReport(IFogAutomaticAssignmentReportCollector reportCollector)
        {
            // Overwrites the collector's flag instead of OR-ing it into the existing value.
            reportCollector.WereSourcesWithEmptyNamesFoundAndIgnored = WereSourcesWithEmptyNamesFoundAndIgnored;
        }
    }
}
