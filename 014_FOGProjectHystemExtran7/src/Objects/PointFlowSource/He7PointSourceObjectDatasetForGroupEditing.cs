/*
 * Group-editing dataset for point sources in which the only assignment is the InletID field. It
 * detects a changed inlet, builds a single-inlet assignment from the current values, and restores
 * the stored inlet on reset.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.Objects.RunoffSource;

namespace FOG.Project.HystemExtran7.Objects.PointFlowSource
{
    internal sealed class He7PointSourceObjectDatasetForGroupEditing : FogRunoffObjectDatasetForGroupEditing
    {
        public He7PointSourceObjectDatasetForGroupEditing(IFogStructure structure)
            : base(structure)
        {
        }

        /// <summary>
        /// Only the InletID field counts, and the current value is compared with the stored one
        /// using !=.
        /// </summary>
        public override bool IsAssignmentChanged(IFogGroupEditedObject groupEditedObject)
        {
            var index = groupEditedObject.Element.Fields.FindESRIIndex("InletID");
            return groupEditedObject.Values[index] != groupEditedObject.StoredValues[index];
        }

        protected override IFogRunoffAreaAssignment CreateAssignment(IFogGroupEditedObject groupEditedObject)
        {
            var inletIdIndex = groupEditedObject.Element.Fields.FindESRIIndex("InletID");
            var nameIndex = groupEditedObject.Element.Fields.FindESRIIndex("Name");

            // The assignment is keyed by the Name field, not the ID field, and carries the current
            // inlet id.
            return new He7SingleRunoffAreaAssignment((string)groupEditedObject.Values[nameIndex])
            {
                InletId = (string)groupEditedObject.Values[inletIdIndex]
            };
        }

        public override void ResetAssignment(IFogGroupEditedObject groupEditedObject)
        {
            var inletIdIndex = groupEditedObject.Element.Fields.FindESRIIndex("InletID");
            groupEditedObject.Values[inletIdIndex] = groupEditedObject.StoredValues[inletIdIndex];
        }
    }
}
