/*
 * Decides whether adding one manual link from a runoff source would leave it with a forbidden
 * connection set. As in the catchment validator, the owning strategy builds the prospective
 * assignment and already-assigned links are gathered from the source's targets. A batch finder
 * then classifies the combined list, here in single-connection mode. Structure and OwnerStrategy
 * must be set before use.
 */
namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Strategies
{
    using System.Collections.Generic;
    using System.Linq;
    using FOG.Interfaces;

    internal class He7RunoffSourceConnectionValidator
    {
        #region Properties

        public IFogStructure Structure { get; set; }

        public IHe7ManualAssignmentStrategy OwnerStrategy { get; set; }

        #endregion

        #region Methods

        public bool IsFeatureAssignmentForbidden(IManualAssignmentSource assignmentSource, IFogManualAssignmentNewTarget newTarget)
        {
            IFogRunoffSourceAssignment newAssignment = OwnerStrategy.CreateNewAssignmentToInsert(assignmentSource, newTarget);
            newAssignment.IsAssigned = true;

            IEnumerable<IFogRunoffSourceAssignment> existingAssignments = CollectCurrentAssignments(assignmentSource);

            return IsConnectionSetInvalid(assignmentSource, existingAssignments.Concat(new[] { newAssignment }));
        }

        private bool IsConnectionSetInvalid(IManualAssignmentComponent assignmentSource, IEnumerable<IFogRunoffSourceAssignment> assignments)
        {
            var hc7ConnTypeFinder = new He7RunoffSourceConnectionTypeBatchFinder
                {
                    Structure = Structure,
                };
            // Single-connection mode: the combined set is judged as one connection type for this
            // source's element and ID.
            var collectionType = hc7ConnTypeFinder.FindSingleConnectionType(assignmentSource.Element, assignmentSource.ID, assignments);

            // these two checks should never occur in practice, if assignment is done computer-aided
            if (collectionType.HasMoreThanOneConnection) {
                return true;
            }
            var simplifiedAssignmentSource = assignmentSource.Name as IHe7SimplifiedSourceDescriptionForAssignment;
            // Sewer types are compared only for sources with a simplified description. A Sanitary
            // or Storm item demands the same source type, and any other item type accepts every
            // source type. Example: item Sanitary with source Storm returns true, while item
            // Combined with source Storm returns false.
            if (simplifiedAssignmentSource != null) {
                HeSewerType sourceType = simplifiedAssignmentSource.SourceType;
                HeSewerType itemSewerType = collectionType.SewerType;
                if (itemSewerType == HeSewerType.Sanitary && sourceType != HeSewerType.Sanitary) {
                    return true;
                }
                if (itemSewerType == HeSewerType.Storm && sourceType != HeSewerType.Storm) {
                    return true;
                }
            }

            return false;
        }

        private IEnumerable<IFogRunoffSourceAssignment> CollectCurrentAssignments(IManualAssignmentSource assignmentSource)
        {
            // Same snapshot of currently assigned links as in the catchment validator.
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
