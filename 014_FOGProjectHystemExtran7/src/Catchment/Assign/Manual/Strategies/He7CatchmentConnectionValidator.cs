/*
 * Decides whether adding one manual link to a catchment would leave it with an invalid set of
 * connections. It asks the owning strategy to build the prospective assignment and gathers the
 * source's links that are already assigned. It then passes the combined list to a batch
 * connection-type finder in multiple-connection mode. Structure and OwnerStrategy must be set
 * before use.
 */
namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Strategies
{
    using System.Collections.Generic;
    using System.Linq;
    using FOG.Interfaces;

    internal class He7CatchmentConnectionValidator
    {
        #region Properties

        public IFogStructure Structure { get; set; }

        public IHe7ManualAssignmentStrategy OwnerStrategy { get; set; }

        #endregion

        #region Methods

        public bool IsFeatureAssignmentForbidden(IManualAssignmentSource assignmentSource, IFogManualAssignmentNewTarget newTarget)
        {
            // The prospective link is built by the owning strategy, so it has the same shape as a
            // link that would really be inserted.
            IFogRunoffSourceAssignment newAssignment = OwnerStrategy.CreateNewAssignmentToInsert(assignmentSource, newTarget);
            newAssignment.IsAssigned = true;

            IEnumerable<IFogRunoffSourceAssignment> existingAssignments = CollectCurrentAssignments(assignmentSource);

            // The new link is appended after the already-assigned ones, so the checked set is
            // never empty.
            return IsConnectionSetInvalid(assignmentSource, existingAssignments.Concat(new [] { newAssignment }));
        }

        private bool IsConnectionSetInvalid(IManualAssignmentComponent assignmentSource, IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            var hc7ConnTypeFinder = new He7RunoffSourceConnectionTypeBatchFinder
                {
                    Structure = Structure,
                };
            // The finder judges the whole set at once, in multiple-connection mode, for this
            // catchment's element and ID.
            var collectionType = hc7ConnTypeFinder.FindMultipleConnectionType(assignmentSource.Element, assignmentSource.ID, assignments);

            // these two checks should never occur in practice, if assignment is done computer-aided
            if (collectionType.HasInvalidMultipleConnections) {
                return true;
            }
            // The sewer-type rule applies only when the source name carries a simplified
            // description, and a Combined source or a combined-pipe connection always passes it.
            // Example: a Storm source whose set resolves to a non-combined Sanitary type is
            // forbidden.
            var simplifiedAssignmentSource = assignmentSource.Name as IHe7SimplifiedSourceDescriptionForAssignment;
            if (simplifiedAssignmentSource != null
                && simplifiedAssignmentSource.SourceType != HeSewerType.Combined
                && !collectionType.IsCombinedPipeConnection
                && simplifiedAssignmentSource.SourceType != collectionType.SewerType) {
                return true;
            }

            return false;
        }

        private IEnumerable<IFogRunoffSourceAssignment> CollectCurrentAssignments(IManualAssignmentSource assignmentSource)
        {
            // Only targets whose assignment is currently marked assigned are kept; ToArray fixes
            // that snapshot at call time.
            var connections = assignmentSource
                .AssignmentTargets
                .Select(assignmentTarget => new
                    {
                        target = assignmentTarget,
                        connection = assignmentTarget.Assignment
                    })
                .Where(a => a.connection.IsAssigned)
                .Select(a => a.connection)
                .ToArray();
            return connections;
        }

        #endregion
    }
}
