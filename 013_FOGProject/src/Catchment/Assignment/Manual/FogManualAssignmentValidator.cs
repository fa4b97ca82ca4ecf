/*
 * Rebuilds the error list of each manual assignment source. For each source it clears the old
 * errors, collects the assigned connections of its targets, runs the current strategy's check on
 * them and stores the returned errors. Both properties must be set before `ValidateNewAssignments`
 * is called.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Assignment.Manual
{
    public class FogManualAssignmentValidator
    {
        public IManualAssignmentSourceComponentCollection AssignmentSources { get; set; }

        public IFogManualAssignmentStrategy CurrentAssignmentStrategy { get; set; }

        public void ValidateNewAssignments()
        {
            foreach (IManualAssignmentSource assignmentSource in AssignmentSources) { 
                // Clearing first leaves only errors from this run; a source with no assigned
                // connections ends with whatever the check returns for an empty set.
                assignmentSource.Errors.Clear();
                IEnumerable<IFogRunoffSourceAssignment> connections = CollectCurrentConnections(assignmentSource);
                foreach (var error in CurrentAssignmentStrategy.Check(connections)) {
                    assignmentSource.Errors.Add(error);
                }
            }
        }

        private IEnumerable<IFogRunoffSourceAssignment> CollectCurrentConnections(IManualAssignmentSource assignmentSource)
        {
            // Projects each target to its `Assignment` and keeps only those with `IsAssigned` set.
            // The target is carried in the join but not returned. `ToArray` fixes the snapshot the
            // check sees.
            return (from assignmentTarget in assignmentSource.AssignmentTargets
                    select new { AssignmentTarget = assignmentTarget, Connection = assignmentTarget.Assignment }
                    into joined
                    where joined.Connection.IsAssigned
                    select joined.Connection).ToArray();
        }
    }
}
