/*
 * Ties group-edited sanitary catchment assignments to the InletID field. A change is detected by
 * comparing the edited and stored InletID values at that field's ESRI index. An assignment is
 * built from the edited SanitaryCatchmentID as the area ID and the edited InletID. Resetting
 * copies the stored inlet back into the edited values.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.Objects.RunoffSource;

namespace FOG.Project.HystemExtran7.Objects.SanitaryCatchment;

internal class He7SanitaryCatchmentObjectDatasetForGroupEditing: FogRunoffObjectDatasetForGroupEditing
{
    public He7SanitaryCatchmentObjectDatasetForGroupEditing(IFogStructure structure) : base(structure)
    {
    }

    public override bool IsAssignmentChanged(IFogGroupEditedObject groupEditedObject)
    {
        var fieldIndex = groupEditedObject.Element.Fields.FindESRIIndex("InletID");
        // Any difference between the edited and stored InletID counts as a changed assignment;
        // other fields are not considered.
        return !(groupEditedObject.Values[fieldIndex] == groupEditedObject.StoredValues[fieldIndex]);
    }

    protected override IFogRunoffAreaAssignment CreateAssignment(IFogGroupEditedObject groupEditedObject)
    {
        var inletIdFieldIndex = groupEditedObject.Element.Fields.FindESRIIndex("InletID");
        var catchmentIdFieldIndex = groupEditedObject.Element.Fields.FindESRIIndex("SanitaryCatchmentID");

        // The area ID is the edited SanitaryCatchmentID and the inlet is the edited InletID, so a
        // catchment maps to a single inlet.
        return
            new He7SingleRunoffAreaAssignment((string)groupEditedObject.Values[catchmentIdFieldIndex])
            {
                InletId = (string)groupEditedObject.Values[inletIdFieldIndex]
            };
    }

    public override void ResetAssignment(IFogGroupEditedObject groupEditedObject)
    {
        var fieldIndex = groupEditedObject.Element.Fields.FindESRIIndex("InletID");
        // Only InletID is reverted; other edited fields keep their new values.
        groupEditedObject.Values[fieldIndex] = groupEditedObject.StoredValues[fieldIndex];
    }
}
