/*
 * Keeps the stormwater inlet of edited site areas in step with their stormwater treatment, and
 * checks inlet and treatment references during group editing. On save, each row whose
 * StormwaterTreatmentID changed to a non-empty value is collected, the InletID of each of those
 * treatments is read from the StormwaterTreatment table, and that InletID is written into the
 * row's StormInletID. Validation reads the set of existing treatment ids that PrepareValidation
 * loads, so PrepareValidation has to run before ValidateItemFromGroupEditing. Any save that
 * changes StormInletID or StormwaterTreatmentID also raises the inherited
 * m_needsVisualizationUpdating flag.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects;
using Evdania.Extran.Data.DataObjectsEnums;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
  internal class He7SiteAreaGroupEditing : He7SiteRunoffSourceGroupEditing
  {
    protected override string IndependentAssignmentFieldInternalName => "IndependentAssignment";

    /// <summary>
    /// Holds every StormwaterTreatmentID in the StormwaterTreatment table. It stays null until
    /// PrepareValidation fills it, and ValidateItemFromGroupEditing looks treatment ids up in it.
    /// </summary>
    private HashSet<string> m_stormwaterTreatments;

    public override void OnSaving(IFogElementGroupEditing groupDescription)
    {
      // The base save logic runs first, so this method sees the rows after the base class has
      // handled them.
      base.OnSaving(groupDescription);

      var element = Structure[GroupName];
      var idIndex = element.Fields.IDField.ESRIIndex;
      // The same index is used on both StoredValues and Values, so the previous and new treatment
      // of a row can be compared.
      var stormwaterTreatmentIdIndex = element.Fields.FindESRIIndex("StormwaterTreatmentID");

      // Maps a site area id to its newly assigned treatment id. If an id appears in several rows,
      // the check before the Add keeps the first one.
      Dictionary<string, string> assignmentsForDatabaseCleanup = new Dictionary<string, string>();

      foreach (IFogGroupEditedObject obj in groupDescription.Objects)
      {
        // Once one row has set the flag, the field check is skipped for the remaining rows.
        if (!m_needsVisualizationUpdating)
        {
          if (obj.ChangedFields.Any(field => field == element.Fields.FindESRIIndex("StormInletID") || field == element.Fields.FindESRIIndex("StormwaterTreatmentID")))
          {
            m_needsVisualizationUpdating = true;
          }
        }

        var siteAreaId = obj.Values[idIndex] as string;
        // Rows without an id can't be matched in the second pass, so they are skipped here.
        if (string.IsNullOrEmpty(siteAreaId)) continue;

        var previousTreatmentId = obj.StoredValues[stormwaterTreatmentIdIndex] as string;
        var newTreatmentId = obj.Values[stormwaterTreatmentIdIndex] as string;
        // A changed row counts only if its new value is non-empty. For example, a change from "T1"
        // to "T2" is recorded, but clearing the treatment to null is skipped, so StormInletID is
        // left as it is.
        if (string.IsNullOrEmpty(newTreatmentId) || newTreatmentId == previousTreatmentId)
        {
          continue;
        }
        if (!assignmentsForDatabaseCleanup.ContainsKey(siteAreaId))
        {
          assignmentsForDatabaseCleanup.Add(siteAreaId, newTreatmentId);
        }
      }
      // If more than none then database cleanup is needed.
      if (!assignmentsForDatabaseCleanup.Any())
      {
        return;
      }

      // Several site areas can share one treatment, so the ids are deduplicated before they go
      // into the query's id list.
      var newlyAssignedStormwaterTreatments = new HashSet<string>();
      foreach (var entry in assignmentsForDatabaseCleanup.Values)
      {
        newlyAssignedStormwaterTreatments.Add(entry);
      }

      if (!newlyAssignedStormwaterTreatments.Any())
      {
        return;
      }


      // Returns treatment id to InletID. Treatments that have no row in the table get no key.
      var stormwaterTreatmentPipeAssignmentsForIds = GetStormwaterTreatmentPipeAssignmentsForIds(newlyAssignedStormwaterTreatments.ToArray());

      foreach (var obj in groupDescription.Objects)
      {
        // This second pass reads the id by field name instead of by index, but it must produce the
        // same keys as the first pass.
        var id = obj.GetValue<string>(groupDescription.Element.Fields.IDFieldName);
        if (string.IsNullOrEmpty(id)) continue;
        if (!assignmentsForDatabaseCleanup.ContainsKey(id)) continue;
        var stormwaterTreatmentId = assignmentsForDatabaseCleanup[id];

        // The row keeps its current inlet if its treatment wasn't found. Validation then reports
        // that treatment as not existing.
        if (!stormwaterTreatmentPipeAssignmentsForIds.ContainsKey(stormwaterTreatmentId))
        {
          continue;
        }

        var pipeId = stormwaterTreatmentPipeAssignmentsForIds[stormwaterTreatmentId];
        if (pipeId == string.Empty)
        {
          // We reset the inlet, when we have a treatment, but there is no inlet for it.
          pipeId = null;
        }
        // For example, site area "S1" newly assigned to "T2", whose InletID is "P5", gets
        // StormInletID "P5".
        obj.SetValue("StormInletID", pipeId);
      }

    }


    /// <summary>
    /// A thin wrapper that passes this group's Structure to the shared helper.
    /// </summary>
    private Dictionary<string, string> GetStormwaterTreatmentPipeAssignmentsForIds(string[] ids)
    {
      return StormwaterPipeAssignmentHelper.GetStormwaterTreatmentPipeAssignmentsForIds(Structure, ids);
    }

    public override IFogObjectValidationResult ValidateItemFromGroupEditing(IFogGroupEditedObject groupEditedObject)
    {
      var result = new FOGObjectValidationResult();
      var element = Structure[GroupName];

      object inletIdFromData;
      // If the index is absent, TryGetValue leaves the value null, and the null cast at the inlet
      // check yields a null inlet, which skips all inlet checks.
      groupEditedObject.Values.TryGetValue(element.Fields.FindESRIIndex("StormInletID"), out inletIdFromData);

      var idFieldName = element.Fields.IDFieldName;
      object idObject;
      groupEditedObject.Values.TryGetValue(element.Fields.FindESRIIndex(idFieldName), out idObject);
      // The site area id is used only in the text of the sanitary-pipe warning.
      var siteAreaIdString = idObject != null ? (string)idObject : string.Empty;

      var inletId = (string)inletIdFromData;
      if (!string.IsNullOrEmpty(inletId))
      {
        // m_pipeSewerTypes maps inlet ids to their HeSewerType. An inlet that isn't a key there
        // gets a Critical result.
        if (!m_pipeSewerTypes.ContainsKey(inletId))
        {
          result.AddValidationResult(new FOGValidationResult(
            string.Format(Resources.NOT_EXISTING_CONNECTION_POINT_TEMPLATE, inletId),
            false,
            FogValidationResultTypes.Critical,
            "StormInletID",
            inletId,
            ObjectGroupFactory.GetGroup(GroupName).TabTitle));
        }
        else if (groupEditedObject.IsChanged("StormInletID"))
        {
          // An inlet that exists is checked for its sewer type only when it was changed in this
          // edit, so unchanged assignments to sanitary pipes raise no warning.
          var type = m_pipeSewerTypes[inletId];

          if (type == HeSewerType.Sanitary)
          {
            result.AddValidationResult(new FOGValidationResult(
              string.Format(Resources.INLET_OF_SITE_AREA_IS_SANITARY_PIPE, siteAreaIdString, inletId),
              false,
              FogValidationResultTypes.Warning,
              "StormInletID",
              inletId,
              ObjectGroupFactory.GetGroup(GroupName).TabTitle));
          }
        }
      }

      var stormwaterId = groupEditedObject.GetValue<string>("StormwaterTreatmentID");
      if (!string.IsNullOrEmpty(stormwaterId))
      {
        // This lookup throws if PrepareValidation hasn't filled the set yet.
        if (!m_stormwaterTreatments.Contains(stormwaterId))
        {
          result.AddValidationResult(new FOGValidationResult(
            string.Format(Resources.NOT_EXISTING_STORMWATER_TREATMENT_TEMPLATE, stormwaterId),
            false,
            FogValidationResultTypes.Critical,
            "StormwaterTreatmentID",
            stormwaterId,
            ObjectGroupFactory.GetGroup(GroupName).TabTitle));
        }
      }

      return result;
    }

    /// <summary>
    /// Reloads the set of treatment ids on each call, so validation sees treatments added since the
    /// last run.
    /// </summary>
    public override void PrepareValidation()
    {
      base.PrepareValidation();

      m_stormwaterTreatments = new HashSet<string>();
      var element = Structure["StormwaterTreatment"];
      // The query asks only for the StormwaterTreatmentID column.
      var fields = FogQueryConstructor.MakeFieldsList(element, false, false, new[] { "StormwaterTreatmentID" });
      var filter = GdbUtils.CreateQueryFilter(fields);
      // The using block disposes the cursor even if reading a row throws.
      using (var cursor = FOGCursor.MakeSearchCursor(element, filter))
      {
        foreach (var row in cursor.Rows)
        {
          var stormwaterTreatmentID = element.GetRowValue<string>(row, "StormwaterTreatmentID");
          m_stormwaterTreatments.Add(stormwaterTreatmentID);
        }
      }
    }
  }
}
