/*
 * Adjusts saving of group-edited site runoff sources. Before the base save, a changed source that
 * is not set to assign independently has its assignment reset when it intersects a catchment and
 * that assignment was changed. After the base save, connection lines are rebuilt when the update
 * flag is set.
 */
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource
{
    internal abstract class He7SiteRunoffSourceGroupEditing : He7RunoffSourceGroupEditing
    {
        private He7RunoffSourceIntersectionDetectorForGroupEditing m_catchmentIntersectionDetector;

        /// <summary>
        /// Reset to false after base.OnSaving. OnSaved rebuilds connection lines only if something
        /// sets it to true after that point.
        /// </summary>
        protected bool m_needsVisualizationUpdating;

        protected abstract string IndependentAssignmentFieldInternalName { get;}

        public override void OnSaving(IFogElementGroupEditing groupDescription)
        {
            // The detector must exist before the reset step queries it.
            InitializeCatchmentIntersectionDetecting(groupDescription);

            // Runs before base.OnSaving, so conflicting assignments are already reset when the
            // base save runs.
            ResetAssignmentsConflictingWithCatchment(groupDescription);

            base.OnSaving(groupDescription);
            
            m_needsVisualizationUpdating = false;
        }

        public override void OnSaved(IFogElementGroupEditing groupDescription)
        {
            base.OnSaved(groupDescription);

            if (m_needsVisualizationUpdating)
            {
                var lineBuilder = new He7ConnectionLineBuilder(Structure);
                lineBuilder.BuildForGroupEditedSourceObjects(groupDescription);
            }
        }

        private void InitializeCatchmentIntersectionDetecting(IFogElementGroupEditing groupDescription)
        {
            m_catchmentIntersectionDetector = new He7RunoffSourceIntersectionDetectorForGroupEditing
            {
                CatchmentElement = Structure["Catchment"]
            };
            
            m_catchmentIntersectionDetector.Initialize(groupDescription);
        }

        private void ResetAssignmentsConflictingWithCatchment(IFogElementGroupEditing groupDescription)
        {
            var dataset = ((IHe7RunoffObjectGroup) groupDescription.Element.FogObjectGroup).GroupRunoffObjectDataset;

            var assignToConnectionFieldIndex = groupDescription.Element.Fields.FindESRIIndex(IndependentAssignmentFieldInternalName);
            foreach (IFogGroupEditedObject editedObject in groupDescription.Objects)
            {
                // The field value is read as a boolean, with false passed as the fallback.
                var assignToConnection = FogValuesConverter.ToBoolean(editedObject.Values[assignToConnectionFieldIndex], false);

                // Unchanged objects must be skipped here, because the detector has results only
                // for changed ones.
                if(!editedObject.Changed || assignToConnection)
                    continue;

                // Only changed assignments of intersecting sources are reset. A source outside
                // every catchment keeps its new assignment.
                if (m_catchmentIntersectionDetector.IsIntersecting(editedObject) && dataset.IsAssignmentChanged(editedObject))
                {
                    dataset.ResetAssignment(editedObject);
                }
            }
        }
    }
}
