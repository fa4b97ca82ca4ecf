/*
 * Builds the tree shown in manual assignment: a source component with its target components and
 * the check errors attached to each. ConstructAssignmentSource reads the source's existing
 * assignments from the domain, runs the strategy's check and each target class's check, and adds
 * one target for each valid, distinct target id. CreateNewTargetAssignment wraps a freshly created
 * assignment for a target picked by hand.
 */
using System.Linq;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;
using FOG.Project.Catchment.Assignment.Manual.Model;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual
{
    public sealed class HeManualAssignmentComponentConstructor : IManualAssignmentSourceConstructor
    {
        public IManualAssignmentSource ConstructAssignmentSource(IFogManualAssignmentStrategy assignmentStrategy, ISimplifiedRowName sourceName, IFogRunoffSourceAssignmentDomain existingConnections)
        {
            var existingAssignmentsArray = existingConnections.AssignmentCollection.GetAssignmentsForParticipant(
                assignmentStrategy.Element.InternalName, sourceName.Id).ToArray();

            var sourceComponent = new ManualAssignmentSourceComponent(assignmentStrategy.Element, sourceName);
            if (existingAssignmentsArray.Length == 0)
            {
                // Because an unassigned source returns here, it gets no shape and no errors.
                return sourceComponent; // This element is not assigned, so no check/errors are needed
            }
            // The shape is set only for an assigned source that has a project strategy and a name
            // carrying geometry.
            if (assignmentStrategy is IHe7ManualAssignmentStrategy && sourceName is SimplifiedRowNameWithGeometry)
            {
                sourceComponent.Shape = ((SimplifiedRowNameWithGeometry)sourceName).Geometry;
            }

            var groupedSourceErrors =
                assignmentStrategy.Check(existingAssignmentsArray);
            foreach (var error in groupedSourceErrors)
            {
                sourceComponent.Errors.Add(error);
            }

            foreach (IFogAssignTargetClass targetClass in assignmentStrategy.Targets)
            {
                // Each target class picks its own share of the source's assignments, and its check
                // runs on that share.
                IFogRunoffSourceAssignment[] associatedAssignments = targetClass.ChooseAssociatedAssignments(existingAssignmentsArray).ToArray();
                var groupedTargetErrors = targetClass.Check(associatedAssignments).ToList();
                foreach (IFogRunoffSourceAssignment assignment in associatedAssignments)
                {
                    // Invalid assignments are left out of the tree, though they were still
                    // included in the checks above.
                    if (assignment.IsValidAssignment)
                    {
                        var associationId = targetClass.GetIdFrom(assignment);

                        // When two assignments resolve to the same id in one target class, only
                        // one component is made, built from the first of them.
                        if (!sourceComponent.AssignmentTargets.Contains(targetClass.Element, associationId))
                        {
                            ManualAssignmentTargetComponent targetComponent = 
                                new ManualAssignmentTargetComponent(targetClass.Element, associationId, assignment);
                            // Errors are matched to a target by FeatureId, so every error for that
                            // id lands on this single component.
                            var errorsForThisArea = groupedTargetErrors.Where(er => er.FeatureId == associationId);
                            foreach (var error in errorsForThisArea)
                            {
                                targetComponent.Errors.Add(error);
                            }
                            sourceComponent.AssignmentTargets.Add(targetComponent);
                        }
                    }
                }
            }
            return sourceComponent;
        }

        public IManualAssignmentTarget CreateNewTargetAssignment(IManualAssignmentSource source, IFogManualAssignmentNewTarget newTarget)
        {
            IFogAssignTargetClass targetClass = newTarget.TargetClass;
            ISimplifiedRowName simplifiedAssignment = newTarget.TargetName;
            // The target class decides the fields of the new assignment; for connection points it
            // comes out assigned and unlocked.
            IFogRunoffSourceAssignment assignment = targetClass.CreateNewAssignmentToInsert(source, newTarget);
            IManualAssignmentTarget componentAssignment =
                new ManualAssignmentTargetComponent(targetClass.Element, simplifiedAssignment, assignment);
            return componentAssignment;
        }



    }
}
