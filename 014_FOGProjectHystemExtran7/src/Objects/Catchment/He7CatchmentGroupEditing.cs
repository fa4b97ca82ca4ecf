/*
 * Adds catchment-specific checks and save steps to group editing of runoff sources.
 * PrepareValidation loads every stormwater treatment ID. ValidateItemFromGroupEditing then uses
 * those IDs, together with the inherited pipe sewer-type lookup, to flag missing inlets, missing
 * treatments and sanitary inlets. OnSaving copies a pipe assignment into StormInletID for each
 * catchment whose treatment changed, and notes whether inlet or treatment fields changed; OnSaved
 * then rebuilds connection lines if so.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.HystemExtran7.Objects.SiteAreas;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Objects.Catchment
{
    /// <summary>
    /// This class extends the common runoff area source group to verify the assingment of catchments
    /// to a stormwater pipe.
    /// </summary>
    internal sealed class He7CatchmentGroupEditing : He7RunoffSourceGroupEditing
    {
        /// <summary>
        /// Set in OnSaving when any edited catchment changed StormInletID or StormwaterTreatmentID,
        /// and read in OnSaved to decide whether connection lines are rebuilt.
        /// </summary>
        private bool m_needsVisualizationUpdating;
        /// <summary>
        /// Filled by PrepareValidation, which must therefore run before
        /// ValidateItemFromGroupEditing reads this set.
        /// </summary>
        private HashSet<string> m_stormwaterTreatments;

        /// <summary>
        /// Initializes a new instance of the <see cref="He7CatchmentGroupEditing"/> class.
        /// </summary>
        public He7CatchmentGroupEditing()
        {
            GroupName = "Catchment";
        }

        public override void OnSaving(IFogElementGroupEditing groupDescription)
        {
            base.OnSaving(groupDescription);

            var catchments = Structure[GroupName];
            var idFieldIndex = catchments.Fields.IDField.ESRIIndex;
            var stormwaterTreatmentIndex = catchments.Fields.FindESRIIndex("StormwaterTreatmentID");
            var changedCatchments = new Dictionary<string, string>(); // key = id, value = stormwater treatment
            
            foreach (IFogGroupEditedObject catchment in groupDescription.Objects)
            {
                // Compares the ESRI field indexes of the changed fields with those of the two
                // fields.
                if (catchment.ChangedFields.Any(field => field == catchments.Fields.FindESRIIndex("StormInletID") || field == catchments.Fields.FindESRIIndex("StormwaterTreatmentID")))
                {
                    m_needsVisualizationUpdating = true;
                }

                var id = catchment.Values[idFieldIndex] as string;
                // Catchments without an ID cannot be matched in the second pass, so they are
                // skipped.
                if (string.IsNullOrEmpty(id)) continue;

                var oldStormwater = catchment.StoredValues[stormwaterTreatmentIndex] as string;
                var stormwater = catchment.Values[stormwaterTreatmentIndex] as string;
                // Only a non-empty treatment that differs from the stored one counts; clearing a
                // treatment leaves StormInletID alone, and for a repeated ID the first entry is
                // kept.
                if (!string.IsNullOrEmpty(stormwater) && stormwater != oldStormwater && !changedCatchments.ContainsKey(id))
                {
                    changedCatchments.Add(id, stormwater);
                }
            }

            // Nothing to update...
            if (!changedCatchments.Any()) return;


            // Create lookup of unique stormwater treatments
            var ids = new HashSet<string>();
            foreach (string stwt in changedCatchments.Values)
            {
                ids.Add(stwt);
            }
            if (!ids.Any()) return;

            // Gets a treatment-ID-to-pipe lookup, queried once for all distinct treatments.
            var assignments = GetStormwaterTreatmentPipeAssignmentsForIds(ids.ToArray());

            foreach (var catchment in groupDescription.Objects)
            {
                var id = catchment.GetValue<string>(groupDescription.Element.Fields.IDFieldName);
                if (string.IsNullOrEmpty(id) || !changedCatchments.ContainsKey(id)) continue;

                var rawStormwater = changedCatchments[id];
                // Treatments absent from the lookup leave the catchment's StormInletID unchanged.
                if (!assignments.ContainsKey(rawStormwater)) continue;

                var stormwater = assignments[rawStormwater];
                // Example: catchment C1 moved to treatment T2; a lookup entry T2 -> P5 sets
                // StormInletID to P5, while T2 -> empty string writes null, clearing the inlet.
                if (stormwater == string.Empty) stormwater = null;
                
                catchment.SetValue("StormInletID", stormwater);
            }
        }

        /// <summary>
        /// Gets a lookup of storwmwater treatment pipe assignments for the specified treatment ids.
        /// </summary>
        /// <param name="ids">The stormwater treatment object ids.</param>
        /// <returns></returns>
        private Dictionary<string, string> GetStormwaterTreatmentPipeAssignmentsForIds(string[] ids)
        {
            // A thin wrapper that passes this group's Structure to the shared helper.
            return StormwaterPipeAssignmentHelper.GetStormwaterTreatmentPipeAssignmentsForIds(Structure, ids);
        }

        public override void OnSaved(IFogElementGroupEditing groupDescription)
        {
            base.OnSaved(groupDescription);

            // Connection lines are rebuilt for the whole edited group, not just the changed
            // catchments.
            if (m_needsVisualizationUpdating)
            {
                var builder = new He7ConnectionLineBuilder(Structure);
                builder.BuildForGroupEditedSourceObjects(groupDescription);
            }
        }

        public override IFogObjectValidationResult ValidateItemFromGroupEditing(IFogGroupEditedObject groupEditedObject)
        {
            var result = new FOGObjectValidationResult();

            var catchments = Structure[GroupName];
            object stormInlet;
            groupEditedObject.Values.TryGetValue(catchments.Fields.FindESRIIndex("StormInletID"), out stormInlet);
            object id;
            groupEditedObject.Values.TryGetValue(catchments.Fields.FindESRIIndex("CatchmentID"), out id);
            // TryGetValue leaves null when the key is absent; the inlet then counts as unset, and
            // the ID becomes an empty string, which is used only in message text.
            var connectionPointId = (string) stormInlet;
            var sId = id == null ? string.Empty : (string) id;
            
            if (!string.IsNullOrEmpty(connectionPointId))
            {
                // An inlet unknown to the inherited pipe sewer-type lookup is a critical result.
                if (!m_pipeSewerTypes.ContainsKey(connectionPointId))
                {
                    result.AddValidationResult(
                        new FOGValidationResult(
                            string.Format(
                                Properties.Resources.NOT_EXISTING_CONNECTION_POINT_TEMPLATE,
                                connectionPointId), 
                            false,
                            FogValidationResultTypes.Critical, 
                            "StormInletID", 
                            connectionPointId,
                            ObjectGroupFactory.GetGroup(GroupName).TabTitle));
                }
                else if (groupEditedObject.IsChanged("StormInletID"))
                {
                    var type = m_pipeSewerTypes[connectionPointId];
                    // A sanitary pipe as inlet only warns, and only when the inlet was changed in
                    // this edit.
                    if (type == HeSewerType.Sanitary)
                    {
                        result.AddValidationResult(
                            new FOGValidationResult(
                                string.Format(Properties.Resources.STORM_INLET_OF_CATCHMENT_IS_SANITARY_PIPE, sId, connectionPointId), false,
                                FogValidationResultTypes.Warning, "StormInletID", connectionPointId,
                                ObjectGroupFactory.GetGroup(GroupName).TabTitle));
                    }
                }
            }
            var stwId = groupEditedObject.GetValue<string>("StormwaterTreatmentID");
            // Example: treatment T9 not among the IDs read in PrepareValidation gives a critical
            // result on StormwaterTreatmentID.
            if (!string.IsNullOrEmpty(stwId) && !m_stormwaterTreatments.Contains(stwId))
            {
                result.AddValidationResult(
                    new FOGValidationResult(
                        string.Format(Properties.Resources.NOT_EXISTING_STORMWATER_TREATMENT_TEMPLATE, stwId), false,
                        FogValidationResultTypes.Critical, "StormwaterTreatmentID", stwId,
                        ObjectGroupFactory.GetGroup(GroupName).TabTitle));
            }

            return result;
        }

        public override void PrepareValidation()
        {
            base.PrepareValidation();

            // Put all stormwater treamtents in here
            m_stormwaterTreatments = new HashSet<string>();
            var elems = Structure["StormwaterTreatment"];
            // Only the StormwaterTreatmentID field is requested; duplicate IDs collapse in the
            // set.
            var query = GdbUtils.CreateQueryFilter(
                FogQueryConstructor.MakeFieldsList(elems, false, false, "StormwaterTreatmentID"));

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(elems, query, true))
            {
                foreach (var row in cursor.Rows)
                {
                    var id = elems.GetRowValue<string>(row, "StormwaterTreatmentID");
                    m_stormwaterTreatments.Add(id);
                }
            }
        }
    }
}
