/*
 * Works out, for one runoff source, which sanitary and storm connection points it drains to,
 * whether each is locked, and its overall sewer type. The input can be connection table rows,
 * runoff source assignments, or a simplified assignment with separate sanitary and storm inlet
 * slots. Each AnalyzeConnections overload looks up every connection point's sewer type in the
 * supplied map and counts connections per sewer type. It fills the id and lock properties, then
 * passes the counts to AnalyzeConnectedInletDistribution, which sets the multiple-connection flags
 * and SewerType. Properties are not cleared first, so values from an earlier call remain wherever
 * a later call does not overwrite them.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.DataTransferWizard.Cad;
using FOG.Project.HystemExtran7;

namespace FOG.Project.HystemExtran7.Catchment
{
    public class He7RunoffSourceConnectionType : IHe7RunoffSourceConnectionType
    {
        #region Constructors
        public He7RunoffSourceConnectionType()
        {
            // None stays the result when analysis finds no sanitary, storm or combined connection,
            // because AnalyzeConnectedInletDistribution assigns SewerType only in those cases.
            SewerType = HeSewerType.None;
        }
        #endregion

        #region IHe7RunoffSourceConnectionType Members

        public string RunoffSourceId { get; set; }

        public string SanitaryConnectionId { get; set; }

        public string StormConnectionId { get; set; }

        public bool IsSanitaryLocked { get; set; }

        public bool IsStormLocked { get; set; }

        public HeSewerType SewerType { get; set; }

        public bool HasMultipleConnections { get; set; }

        public bool HasInvalidMultipleConnections { get; set; }

        public void AnalyzeConnections(IEnumerable<IFogConnectionTableRow> runoffSourceConnections,
                                       Dictionary<string, HeSewerType> connectionPointTypesById)
        {
            // Counts connections per sewer type; AnalyzeConnectedInletDistribution reads both
            // which keys are present and their counts.
            Dictionary<HeSewerType, int> connectionsBySewerType = new Dictionary<HeSewerType, int>();
            HeSewerType outSewerType;
            foreach (IFogConnectionTableRow cn in runoffSourceConnections)
            {
                // Unassigned rows, and rows whose connection point is absent from the type map,
                // are skipped entirely: they are neither counted nor used for the ids.
                if (cn.Assigned && connectionPointTypesById.TryGetValue(cn.ConnectionPointID, out outSewerType))
                {
                    if (!connectionsBySewerType.ContainsKey(outSewerType))
                    {
                        connectionsBySewerType[outSewerType] = 0;
                    }
                    // A combined point feeds both slots, so it sets both the sanitary and the
                    // storm id; when several rows match one slot, the last one wins. A point typed
                    // None is counted but fills neither slot.
                    if (outSewerType == HeSewerType.Sanitary ||
                        outSewerType == HeSewerType.Combined)
                    {
                        SanitaryConnectionId = cn.ConnectionPointID;
                        IsSanitaryLocked = cn.Locked;
                    }
                    if (outSewerType == HeSewerType.Storm ||
                        outSewerType == HeSewerType.Combined)
                    {
                        StormConnectionId = cn.ConnectionPointID;
                        IsStormLocked = cn.Locked;
                    }
                    connectionsBySewerType[outSewerType]++;
                }
            }
            AnalyzeConnectedInletDistribution(connectionsBySewerType);
        }

        public void AnalyzeConnections(IEnumerable<IFogRunoffSourceAssignment> assignments,
                                       Dictionary<string, HeSewerType> connectionPointTypesById)
        {
            Dictionary<HeSewerType, int> connectionsBySewerType = new Dictionary<HeSewerType, int>();
            HeSewerType outSewerType;
            // Same counting as the row overload, except that the assignment's own IsAssigned flag
            // does the filtering and InletId is the key into the type map.
            foreach (IFogRunoffSourceAssignment assignment in assignments.Where(asg => asg.IsAssigned))
            {
                if (connectionPointTypesById.TryGetValue(assignment.InletId, out outSewerType))
                {
                    if (!connectionsBySewerType.ContainsKey(outSewerType))
                    {
                        connectionsBySewerType[outSewerType] = 0;
                    }
                    if (outSewerType == HeSewerType.Sanitary ||
                        outSewerType == HeSewerType.Combined)
                    {
                        SanitaryConnectionId = assignment.InletId;
                        IsSanitaryLocked = assignment.IsLocked;
                    }
                    if (outSewerType == HeSewerType.Storm ||
                        outSewerType == HeSewerType.Combined)
                    {
                        StormConnectionId = assignment.InletId;
                        IsStormLocked = assignment.IsLocked;
                    }
                    connectionsBySewerType[outSewerType]++;
                }
            }
            AnalyzeConnectedInletDistribution(connectionsBySewerType);
        }

        public void AnalyzeConnections(IHe7SimplifiedRunoffAreaAssignment assignment,
                                       Dictionary<string, HeSewerType> connectionPointTypesById)
        {
            Dictionary<HeSewerType, int> connectionsBySewerType = new Dictionary<HeSewerType, int>();

            HeSewerType type;
            // A null id, an id missing from the type map, or a storm inlet in the sanitary slot
            // clears that slot on the passed assignment itself, so the caller's object is changed.
            if (assignment.SanitaryInletId == null ||
                !connectionPointTypesById.TryGetValue(assignment.SanitaryInletId, out type) ||
                type == HeSewerType.Storm)
            {
                assignment.SanitaryInletId = null;
            }
            else
            {
                SanitaryConnectionId = assignment.SanitaryInletId;
                if (connectionsBySewerType.ContainsKey(type))
                {
                    connectionsBySewerType[type]++;
                }
                else
                {
                    connectionsBySewerType[type] = 1;
                }
            }

            // Mirrors the sanitary check: a sanitary inlet in the storm slot is rejected and
            // cleared.
            if (assignment.StormInletId == null ||
                !connectionPointTypesById.TryGetValue(assignment.StormInletId, out type) ||
                type == HeSewerType.Sanitary)
            {
                assignment.StormInletId = null;
            }
            else
            {
                StormConnectionId = assignment.StormInletId;
                // One combined inlet entered in both slots is counted once, so it yields a single
                // Combined connection rather than a duplicate that would count as invalid.
                if (assignment.StormInletId != assignment.SanitaryInletId)
                {
                    if (connectionsBySewerType.ContainsKey(type))
                    {
                        connectionsBySewerType[type]++;
                    }
                    else
                    {
                        connectionsBySewerType[type] = 1;
                    }
                }
            }

            AnalyzeConnectedInletDistribution(connectionsBySewerType);
        }

        private void AnalyzeConnectedInletDistribution(Dictionary<HeSewerType, int> connectionsBySewerType)
        {
            // Example: one Sanitary and one Storm inlet give a sum of 2, so HasMultipleConnections
            // is true.
            HasMultipleConnections = connectionsBySewerType.Sum(connectionType => connectionType.Value) > 1;
            // The only valid multiple is one Sanitary plus one Storm connection. Invalid cases are
            // three or more types, any type used twice (e.g. two Storm inlets), or a pair that
            // includes Combined or None (e.g. Combined plus Storm).
            HasInvalidMultipleConnections =
                connectionsBySewerType.Count > 2 ||
                connectionsBySewerType.Values.Any(count => count > 1) ||
                (connectionsBySewerType.Count == 2 &&
                 connectionsBySewerType.Keys.Any(
                     sewerType => sewerType == HeSewerType.Combined || sewerType == HeSewerType.None));

            // Combined wins when it is present or when Sanitary and Storm both appear; with no
            // Sanitary, Storm or Combined key (empty counts, or only None), SewerType keeps its
            // previous value.
            if (connectionsBySewerType.ContainsKey(HeSewerType.Combined) ||
                (connectionsBySewerType.ContainsKey(HeSewerType.Sanitary) &&
                 connectionsBySewerType.ContainsKey(HeSewerType.Storm)))
            {
                SewerType = HeSewerType.Combined;
            }
            else if (connectionsBySewerType.ContainsKey(HeSewerType.Sanitary))
            {
                SewerType = HeSewerType.Sanitary;
            }
            else if (connectionsBySewerType.ContainsKey(HeSewerType.Storm))
            {
                SewerType = HeSewerType.Storm;
            }
        }

        #endregion
    }
}
