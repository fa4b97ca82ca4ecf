/*
 * Handles the runoff assignment of site areas under group editing. It detects whether the
 * StormInletID or StormwaterTreatmentID value differs from its stored value, builds an assignment
 * from the site area id and inlet, and can revert both fields.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.Objects.RunoffSource;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
  internal sealed class He7SiteAreaObjectDatasetForGroupEditing : FogRunoffObjectDatasetForGroupEditing
  {
    public He7SiteAreaObjectDatasetForGroupEditing(IFogStructure structure) : base(structure)
    {
    }

    public override bool IsAssignmentChanged(IFogGroupEditedObject groupEditedObject)
    {
      int inletIdIndex = groupEditedObject.Element.Fields.FindESRIIndex("StormInletID");
      var stormwaterTreatmentIndex = groupEditedObject.Element.Fields.FindESRIIndex("StormwaterTreatmentID");
      return (groupEditedObject.Values[inletIdIndex] != groupEditedObject.StoredValues[inletIdIndex] ||
              (groupEditedObject.Values[stormwaterTreatmentIndex] != groupEditedObject.StoredValues[stormwaterTreatmentIndex]));
    }

    /// <summary>
    /// Only the id and StormInletID go into the assignment. The treatment isn't part of it.
    /// </summary>
    protected override IFogRunoffAreaAssignment CreateAssignment(
      IFogGroupEditedObject groupEditedObject)
    {
      int inletIdIndex = groupEditedObject.Element.Fields.FindESRIIndex("StormInletID");
      int idIndex = groupEditedObject.Element.Fields.IDField.ESRIIndex;

      var assignment = new He7SingleRunoffAreaAssignment((string)groupEditedObject.Values[idIndex])
      {
        InletId = (string)groupEditedObject.Values[inletIdIndex],
      };

      return assignment;
    }

    /// <summary>
    /// Reverts exactly the two fields IsAssignmentChanged checks, so after a reset both compare
    /// equal to their stored values.
    /// </summary>
    public override void ResetAssignment(IFogGroupEditedObject groupEditedObject)
    {
      int inletIdIndex = groupEditedObject.Element.Fields.FindESRIIndex("StormInletID");
      var stormwaterTreatmentIndex = groupEditedObject.Element.Fields.FindESRIIndex("StormwaterTreatmentID");

      groupEditedObject.Values[inletIdIndex] = groupEditedObject.StoredValues[inletIdIndex];
      groupEditedObject.Values[stormwaterTreatmentIndex] = groupEditedObject.StoredValues[stormwaterTreatmentIndex];
    }
  }
}
