/*
 * Sanitary catchment group editing adds inlet handling to the runoff source save. OnSaving first
 * runs the base save, then sets a flag if any edited object has InletID among its changed fields.
 * OnSaved rebuilds connection lines for the group-edited source objects only when that flag is
 * set. ValidateItemFromGroupEditing checks each object's new InletID against m_pipeSewerTypes from
 * the base class: an unknown ID gives a critical result, and a changed inlet of storm type gives a
 * warning.
 */
using System.Linq;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Objects.SanitaryCatchment;

internal class He7SanitaryCatchmentGroupEditing: He7RunoffSourceGroupEditing
{
    /// <summary>
    /// Set in OnSaving and read in OnSaved to decide whether connection lines need rebuilding.
    /// </summary>
    private bool m_needsVisualizationUpdating = false;

    public He7SanitaryCatchmentGroupEditing() : base()
    {
        // GroupName selects the structure element and the tab title used in validation messages.
        GroupName = "SanitaryCatchment";
    }

    public override void OnSaving(IFogElementGroupEditing groupDescription)
    {
        // The base runs first, so assignments are validated and stored before the inlet scan.
        base.OnSaving(groupDescription);

        var element = Structure[GroupName];

        foreach (var editedObj in groupDescription.Objects)
        {
            var modifiedFields = editedObj.ChangedFields;
            // ChangedFields is compared with an ESRI field index; the first object whose InletID
            // changed is enough, so the loop stops there.
            if (modifiedFields.Any(field => field == element.Fields.FindESRIIndex("InletID")))
            {
                m_needsVisualizationUpdating = true;
                break;
            }
        }
    }

    public override void OnSaved(IFogElementGroupEditing groupDescription)
    {
        base.OnSaved(groupDescription);

        if (m_needsVisualizationUpdating)
        {
            var connectionLineBuilder = new He7ConnectionLineBuilder(Structure);
            connectionLineBuilder.BuildForGroupEditedSourceObjects(groupDescription);
        }
    }

    public override IFogObjectValidationResult ValidateItemFromGroupEditing(IFogGroupEditedObject groupEditedObject)
    {
        var result = new FOGObjectValidationResult();

        var element = Structure[GroupName];

        groupEditedObject.Values.TryGetValue(element.Fields.FindESRIIndex("InletID"),
            out var vl);
        groupEditedObject.StoredValues.TryGetValue(element.Fields.FindESRIIndex("InletID"),
            out var vold);

        var newValue = (string)vl;
        // A missing stored value becomes an empty string, so the warning text is still formatted
        // with an empty old inlet.
        var oldValue = vold != null ? (string)vold : string.Empty;

        // A null or empty new inlet skips both checks, so clearing the inlet yields no message.
        if (!string.IsNullOrEmpty(newValue))
        {
            if (!m_pipeSewerTypes.ContainsKey(newValue))
            {
                result.AddValidationResult(new FOGValidationResult(
                    string.Format(Resources.NOT_EXISTING_CONNECTION_POINT_TEMPLATE, newValue),
                    false,
                    FogValidationResultTypes.Critical,
                    "InletID",
                    newValue,
                    ObjectGroupFactory.GetGroup(GroupName).TabTitle));
            }
            else
            {
                // An unchanged inlet that is a storm pipe gives no warning; for example, changing
                // the inlet from a sanitary pipe to a storm pipe warns, while keeping a storm
                // inlet does not.
                if (groupEditedObject.IsChanged("InletID") &&
                    m_pipeSewerTypes[newValue] == HeSewerType.Storm)
                {
                    result.AddValidationResult(new FOGValidationResult(
                        string.Format(Resources.SANITARY_INLET_OF_CATCHMENT_IS_STORM_PIPE, oldValue, newValue),
                        false,
                        FogValidationResultTypes.Warning,
                        "InletID",
                        newValue,
                        ObjectGroupFactory.GetGroup(GroupName).TabTitle));
                }
            }
        }

        return result;
    }
}
