using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.Objects.RunoffSource;

namespace FOG.Project.HystemExtran7.Objects.Catchment
{
    /// <summary>
    /// A realtime data source for project manager controls of a catchment
    /// operated in batch mode.
    /// </summary>
    internal sealed class He7CatchmentObjectDatasetForGroupEditing : FogRunoffObjectDatasetForGroupEditing
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7CatchmentObjectDatasetForGroupEditing"/> class.
        /// </summary>
        /// <param name="structure">The structure.</param>
        public He7CatchmentObjectDatasetForGroupEditing(IFogStructure structure) : base(structure) { }

        /// <summary>
        /// Determines whether the connector connection to a given object is altered.
        /// </summary>
        /// <param name="groupEditedObject">The grouped edited object.</param>
        /// <returns>Boolean indicating whether the assignment is changed.</returns>
        public override bool IsAssignmentChanged(IFogGroupEditedObject groupEditedObject)
        {
            // The fields are looked up by name on every call; both must exist in the element.
            var stormInlet = groupEditedObject.Element.Fields.FindESRIIndex("StormInletID");
            var stormTreatment = groupEditedObject.Element.Fields.FindESRIIndex("StormwaterTreatmentID");
            // The != compares boxed objects by reference, not by value, so equal strings held in
            // separate objects still count as changed.
            return groupEditedObject.Values[stormInlet] !=
                   groupEditedObject.StoredValues[stormInlet] ||
                   groupEditedObject.Values[stormTreatment] !=
                   groupEditedObject.StoredValues[stormTreatment];
        }

        /// <summary>
        /// Creates a new He7SingleRunoffAreaAssignment
        /// </summary>
        /// <param name="groupEditedObject">The grouped edited object.</param>
        /// <returns>An IFogRunoffAreaAssignment instance</returns>
        protected override IFogRunoffAreaAssignment CreateAssignment(IFogGroupEditedObject groupEditedObject)
        {
            var stormInlet = groupEditedObject.Element.Fields.FindESRIIndex("StormInletID");
            var id = groupEditedObject.Element.Fields.FindESRIIndex("CatchmentID");
            
            // Only the inlet goes into the assignment; the treatment is left out.
            return new He7SingleRunoffAreaAssignment((string) groupEditedObject.Values[id])
            {
                InletId = (string)groupEditedObject.Values[stormInlet]
            };
        }

        /// <summary>
        /// Resets the assignment to the store value.
        /// </summary>
        /// <param name="groupEditedObject">The grouped edited object.</param>
        public override void ResetAssignment(IFogGroupEditedObject groupEditedObject)
        {
            var stormInlet = groupEditedObject.Element.Fields.FindESRIIndex("StormInletID");
            var stormTreatment = groupEditedObject.Element.Fields.FindESRIIndex("StormwaterTreatmentID");
            // Both fields are reset together, matching the two fields checked in
            // IsAssignmentChanged.
            groupEditedObject.Values[stormInlet] = groupEditedObject.StoredValues[stormInlet];
            groupEditedObject.Values[stormTreatment] = groupEditedObject.StoredValues[stormTreatment];
        }
    }
}
