/*
 * Handles group editing of stormwater treatments. While saving, it records which treatments
 * received a new inlet pipe; once the save is done, it rebuilds connection lines and writes those
 * new inlets into the site areas and catchments that reference each treatment. OnSaving must run
 * before OnSaved, because it fills the dictionary and the changed-inlet flag that OnSaved reads.
 * ValidateItemFromGroupEditing checks each edited row's inlet against m_pipeSewerTypes, a map of
 * pipe IDs to sewer types that comes from the inlet-aware base class.
 */
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.Objects.RunoffSource.GroupEditing;
using FOG.Project.HystemExtran7.Properties;


namespace FOG.Project.HystemExtran7.Objects.StormWaterTreatment
{
    internal sealed class He7StormwaterTreatmentGroupEditing : He7InletAwareGroupEditing
    {
        /// <summary>
        /// Set when any edited object has the inlet field among its changed fields. This class only
        /// ever sets it to true.
        /// </summary>
        private bool m_inletHasChanged;
        /// <summary>
        /// Maps a treatment ID to its new inlet ID. It is rebuilt in each OnSaving and read by
        /// UpdateInletAssignmentsOfStormwaterAssignedSiteAreas.
        /// </summary>
        private Dictionary<string, string> m_newInletAssignmentsByStormwaterTreatmentName;

        public He7StormwaterTreatmentGroupEditing()
        {
            GroupName = He7ObjectGroupCollection.StormwaterTreatment;
        }

        public override void OnSaving(IFogElementGroupEditing groupDescription)
        {
            base.OnSaving(groupDescription);

            var stormWaterTreatmentElement = Structure[GroupName];
            int stormwaterTreatmentIdFieldIndex = stormWaterTreatmentElement.Fields.FindESRIIndex(He7StormWaterTreatmentObject.PROPERTY_STORMWATERTREATMENTID);
            int inletIdFieldIndex = stormWaterTreatmentElement.Fields.FindESRIIndex(He7StormWaterTreatmentObject.PROPERTY_INLETID);

            // A fresh map on each save keeps assignments from an earlier save out of this one.
            m_newInletAssignmentsByStormwaterTreatmentName = new Dictionary<string, string>();
            foreach (IFogGroupEditedObject groupDescriptionObject in groupDescription.Objects)
            {
                // Once the flag is set, the changed-field scan is skipped for the remaining
                // objects.
                if (!m_inletHasChanged)
                {
                    // Check if the inlet of a single stormwater treatment was changed
                    if (groupDescriptionObject.ChangedFields.Any(field => field == stormWaterTreatmentElement.Fields.FindESRIIndex(He7StormWaterTreatmentObject.PROPERTY_INLETID)))
                    {
                        m_inletHasChanged = true;
                    }
                }

                // Rows without a treatment ID cannot be matched by site areas, so they are not
                // recorded.
                string stormwaterTreatmentId = groupDescriptionObject.Values[stormwaterTreatmentIdFieldIndex] as string;
                if (string.IsNullOrEmpty(stormwaterTreatmentId))
                {
                    continue;
                }

                // Comparing StoredValues with Values at the inlet index decides whether this
                // treatment's inlet assignment is recorded.
                string oldInletId = groupDescriptionObject.StoredValues[inletIdFieldIndex] as string;
                string newInletId = groupDescriptionObject.Values[inletIdFieldIndex] as string;

                // This is plain string equality: null against null counts as unchanged, but null
                // against an empty string counts as a change.
                if (newInletId == oldInletId)
                {
                    continue;
                }

                // For a duplicate ID, the first entry wins. For example, two rows with ID T1 and
                // inlets P1 then P2 leave T1 mapped to P1.
                if (m_newInletAssignmentsByStormwaterTreatmentName.ContainsKey(stormwaterTreatmentId))
                {
                    continue;
                }

                m_newInletAssignmentsByStormwaterTreatmentName.Add(stormwaterTreatmentId, newInletId);
            }
        }

        public override void OnSaved(IFogElementGroupEditing groupDescription)
        {
            base.OnSaved(groupDescription);

            // Nothing is rebuilt unless an inlet field changed in at least one edited object.
            if (m_inletHasChanged)
            {
                var connectionLineBuilder = new He7ConnectionLineBuilder(Structure);
                connectionLineBuilder.BuildForGroupEditedSourceObjects(groupDescription);

                // Site area and catchment inlets are updated after the connection lines are
                // rebuilt from the edited objects.
                UpdateInletAssignmentsOfStormwaterAssignedSiteAreas(groupDescription);
            }
        }

        /// <summary>
        /// Returns a result with at most one entry. An inlet that names no known pipe gives a
        /// critical error; otherwise, an inlet changed to a pipe whose sewer type is Sanitary gives
        /// a warning. An empty inlet gives no entry.
        /// </summary>
        public override IFogObjectValidationResult ValidateItemFromGroupEditing(IFogGroupEditedObject groupEditedObject)
        {
            FOGObjectValidationResult result = new FOGObjectValidationResult();

            string id = groupEditedObject.GetValue<string>(He7StormWaterTreatmentObject.PROPERTY_STORMWATERTREATMENTID);

            string inletPipeId = groupEditedObject.GetValue<string>(He7StormWaterTreatmentObject.PROPERTY_INLETID);

            if (!string.IsNullOrEmpty(inletPipeId))
            {
                if (!m_pipeSewerTypes.ContainsKey(inletPipeId))
                {
                    result.AddValidationResult(new FOGValidationResult(
                                                string.Format(
                                                    Resources.NOT_EXISTING_CONNECTION_POINT_TEMPLATE,
                                                    inletPipeId),
                                                false,
                                                FogValidationResultTypes.Critical,
                                                He7StormWaterTreatmentObject.PROPERTY_INLETID,
                                                inletPipeId,
                                                ObjectGroupFactory.GetGroup(GroupName).TabTitle));
                }
                else if (groupEditedObject.IsChanged(He7StormWaterTreatmentObject.PROPERTY_INLETID) &&
                    m_pipeSewerTypes[inletPipeId] == HeSewerType.Sanitary)
                {
                    // The warning needs a changed inlet, so an unchanged inlet that already points
                    // at a sanitary pipe produces nothing.
                    result.AddValidationResult(new FOGValidationResult(
                                                string.Format(
                                                    Resources.INLET_OF_STORMWATER_TREATMENT_IS_SANITARY_PIPE,
                                                    id,
                                                    inletPipeId),
                                                false,
                                                FogValidationResultTypes.Warning,
                                                He7StormWaterTreatmentObject.PROPERTY_INLETID,
                                                inletPipeId,
                                                ObjectGroupFactory.GetGroup(GroupName).TabTitle));

                }
            }

            return result;
        }

        /// <summary>
        /// Writes each recorded new inlet into the storm inlet field of every site area and
        /// catchment row whose treatment field holds a recorded treatment ID. It opens one update
        /// cursor per group.
        /// </summary>
        private void UpdateInletAssignmentsOfStormwaterAssignedSiteAreas(IFogElementGroupEditing groupDescription)
        {
            // Returns before any table is queried when no treatment received a new inlet.
            if (!m_newInletAssignmentsByStormwaterTreatmentName.Any())
            {
                return;
            }

            var groupNames = new[]
            {
                He7SiteAreaObjectGroupCollection.Building,
                He7SiteAreaObjectGroupCollection.Green,
                He7SiteAreaObjectGroupCollection.Road,
                He7SiteAreaObjectGroupCollection.Water,
                He7SiteAreaObjectGroupCollection.VirtualArea,
                He7CatchmentObjectGroup.GROUP_NAME_CATCHMENT
            };

            foreach (string groupName in groupNames)
            {
                IFogElement element = Structure[groupName];

                // The catchment table uses the treatment and catchment objects' field names; the
                // five site area tables use He7SiteAreaObject's.
                bool isCatchmentElement = element.InternalName == He7CatchmentObjectGroup.ELEMENT_NAME_CATCHMENT;

                string stormwaterTreatmentField = isCatchmentElement ?
                                                    He7StormWaterTreatmentObject.PROPERTY_STORMWATERTREATMENTID :
                                                    He7SiteAreaObject.PROPERTY_STORMWATERTREATMENTID;

                string inletIdField = isCatchmentElement ?
                                        He7CatchmentObject.PROPERTY_STORMINLETID :
                                        He7SiteAreaObject.PROPERTY_STORMINLETID;

                // The where clause limits the cursor to rows whose treatment field is one of the
                // recorded treatment IDs.
                var concatenatedIds = FogQueryConstructor.IdFieldInList(element, stormwaterTreatmentField, m_newInletAssignmentsByStormwaterTreatmentName.Keys);
                var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, concatenatedIds);

                using (var cursor = FOGCursor.MakeUpdateCursor(element.ESRITable, queryFilter))
                {
                    foreach (IRow row in cursor.Rows)
                    {
                        // Rows with an empty treatment field are skipped before the dictionary
                        // lookup.
                        var siteAreaStormwaterTreatmentId = element.GetRowValue<string>(row, stormwaterTreatmentField);
                        if (string.IsNullOrEmpty(siteAreaStormwaterTreatmentId))
                        {
                            continue;
                        }

                        // This lookup relies on the query returning only rows whose treatment ID
                        // is a key in the map.
                        var newInlet = m_newInletAssignmentsByStormwaterTreatmentName[siteAreaStormwaterTreatmentId];

                        element.SetRowValue(row, inletIdField, newInlet);
                        // Each row is written back right after its inlet is set.
                        cursor.UpdateCurrent();
                    }
                }
            }
        }
    }
}
