/*
 * Keeps pipe attributes consistent while pipes are edited as a group, and applies side effects
 * when the group is saved. PerformCalculation runs after one field is edited. It fills in the
 * fields that depend on that edit and returns their names. OnSaving records each pipe whose Type
 * changed in m_pipeTypesById and clears status flags whose level is null. OnSaved then adds
 * missing pipe-loss rows, passes the recorded types on to connection points and rebuilds
 * connection lines, so it relies on OnSaving having run first for the same save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.Validation.Pipes;
using FOG.Project.Objects.GroupEditing;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Objects.Pipe
{
    internal sealed class He7PipeGroupEditing : FogObjectGroupEditing
    {
        #region Dependencies
        /// <summary>
        /// Created on the first validation call and reused for every later item.
        /// </summary>
        private He7PipeGroupControlValidator m_groupControlValidator;
        /// <summary>
        /// Keyed by PipeID, with the new Type as the value (null when the type was cleared);
        /// rebuilt by OnSaving and read by OnSaved.
        /// </summary>
        private Dictionary<string, HeSewerType?> m_pipeTypesById;
        /// <summary>
        /// Roughness warnings are stored here, keyed by the edited field name; when it is null no
        /// warnings are collected, and only the first warning per field is kept.
        /// </summary>
        public IDictionary<string, string> OptionalWarningMessages { get; set; }
        #endregion

        #region IFogObjectGroupEditing

        /// <summary>
        /// Returns the names of the fields this call wrote so the caller can refresh them; returns
        /// an empty array when nothing was derived.
        /// </summary>
        public override string[] PerformCalculation(string fieldName, FogGroupEditedObject item)
        {
            if (fieldName == null) 
                throw new ArgumentNullException(nameof(fieldName));
            if (item == null) 
                throw new ArgumentNullException(nameof(item));

            if (fieldName == "Width" || fieldName == "Diameter")
            {
                var element = ObjectGroupFactory.Project.Structure[GroupName];

                var crossSectionName = CreateCrossSectionName(item);

                // Only a positive width-to-height ratio couples the two fields; a missing, zero or
                // negative ratio leaves both as entered and falls through to the empty result.
                if (crossSectionName != null && crossSectionName.WidthToHeightRatio.HasValue && crossSectionName.WidthToHeightRatio > 0)
                {
                    int diameterIndex = element.Fields.FindESRIIndex("Diameter");
                    int widthIndex = element.Fields.FindESRIIndex("Width");

                    if (fieldName == "Width")
                    {
                        var width = item[widthIndex];
                        // Example: with a ratio of 1.5, a width of 1.2 gives a diameter of 0.8; a
                        // null width clears the diameter.
                        item[diameterIndex] = width != null ? (double)width / crossSectionName.WidthToHeightRatio : null;

                        return new[] { "Diameter" };
                    }

                    // Reached only when Diameter was edited; the reverse of the case above, so 0.8
                    // * 1.5 gives a width of 1.2.
                    var diameter = item[diameterIndex];
                    item[widthIndex] = diameter != null ? (double)diameter * crossSectionName.WidthToHeightRatio : null;

                    return new[] { "Width" };

                }
            }

            else if (fieldName == "CrossSectionType" || fieldName == "SpecialCrossSectionId")
            {
                var element = ObjectGroupFactory.Project.Structure[GroupName];

                var crossSectionName = CreateCrossSectionName(item);

                // Irregular type section set sizes by hand
                if (crossSectionName != null && !crossSectionName.WidthToHeightRatio.HasValue)
                {
                    // A section without a ratio gets its width and height from
                    // GetSpecialSectionSize rather than from the other field.
                    double calculatedWidth;
                    double calculatedHeight;

                    // Non-standardized sections get the default size, while standardized ones are
                    // scaled from the current Diameter when one is set.
                    if (!crossSectionName.IsStandardizedSpecialSection)
                    {
                        // Set to default sizes
                        crossSectionName.GetSpecialSectionSize(ObjectGroupFactory.Project.Structure, out calculatedWidth,
                            out calculatedHeight);
                    }
                    else
                    {
                        var diameter = item[element.Fields.FindESRIIndex("Diameter")];

                        if (diameter != null)
                        {
                            crossSectionName.GetSpecialSectionSize(ObjectGroupFactory.Project.Structure, out calculatedWidth,
                                out calculatedHeight, (double)diameter);
                        }
                        else
                        {
                            crossSectionName.GetSpecialSectionSize(ObjectGroupFactory.Project.Structure, out calculatedWidth,
                                out calculatedHeight);
                        }
                    }

                    // Zero values should not be written to object
                    if (calculatedWidth != 0 && calculatedHeight != 0)
                    {
                        int diameterIndex = element.Fields.FindESRIIndex("Diameter");

                        // The Diameter field stores the section height.
                        item[diameterIndex] = calculatedHeight;

                        int widthIndex = element.Fields.FindESRIIndex("Width");
                        item[widthIndex] = calculatedWidth;

                        return new[] { "Diameter", "Width" };
                    }
                }
                else
                {
                    // For a ratio-based section type, the current Diameter is kept as the height
                    // and Width is recomputed from it, so only Width is reported back.
                    if (crossSectionName != null && crossSectionName.WidthToHeightRatio.HasValue && crossSectionName.WidthToHeightRatio > 0)
                    {
                        var diameter = item[element.Fields.FindESRIIndex("Diameter")];

                        int widthIndex = element.Fields.FindESRIIndex("Width");
                        item[widthIndex] = diameter != null ? (double)diameter * crossSectionName.WidthToHeightRatio : null;

                        return new[] { "Width" };
                    }
                }
            }
            else if (fieldName == "Roughness" || fieldName == "RoughnessType")
            {
                var element = ObjectGroupFactory.Project.Structure[GroupName];

                var roughnessIndex = element.Fields.FindESRIIndex("RoughnessType");
                var roughnessValueIndex = element.Fields.FindESRIIndex("Roughness");

                var roughnessType = item[roughnessIndex];
                var roughness = item[roughnessValueIndex];

                // Standard is passed to ToEnum as the fallback value, and pipes of the Standard
                // type skip the range check.
                var value = roughnessType.ToEnum(PipeRoughnessType.Standard);
                if (value != PipeRoughnessType.Standard && roughness != null)
                {
                    var doubleRoughness = Convert.ToDouble(roughness);

                    // Kb values at or below 0.1 and Kst values at or below 10.0 raise a warning,
                    // so Kst 8 warns and Kst 12 does not; the value itself is kept and no fields
                    // are returned.
                    if ((value == PipeRoughnessType.Kb &&  doubleRoughness <= 0.1)
                        || (value == PipeRoughnessType.Kst && doubleRoughness <= 10.0))
                    {
                        if (OptionalWarningMessages != null && !OptionalWarningMessages.ContainsKey(fieldName))
                        {
                            OptionalWarningMessages.Add(fieldName, Resources.ROUGHNESS_VALUE_RULE);
                        }
                    }
                }
            }
            // Also reached when a ratio branch does not apply or the computed special sizes are
            // zero.
            return new string[0];
        }

        /// <summary>
        /// Returns null when CrossSectionType is empty so that callers skip any size derivation;
        /// the special section id is only used when it is a string.
        /// </summary>
        private He7CrossSectionName CreateCrossSectionName(FogGroupEditedObject item)
        {
            var element = ObjectGroupFactory.Project.Structure[GroupName];

            object sectionType =
                item[element.Fields.FindESRIIndex("CrossSectionType")];
            object specialSectionId =
                item[element.Fields.FindESRIIndex("SpecialCrossSectionId")];

            if (sectionType == null)
            {
                return null;
            }

            return new He7CrossSectionName
            {
                SectionTypeAsObject = sectionType,
                CustomSectionId = specialSectionId as string
            };
        }

        public override void OnSaving(IFogElementGroupEditing groupDescription)
        {
            base.OnSaving(groupDescription);

            // Rebuilt on each save so OnSaved sees only the type changes from this save.
            m_pipeTypesById = new Dictionary<string, HeSewerType?>();

            //read the columns we're interested in:
            var indexOfType = groupDescription.Element.Fields.FindESRIIndex("Type");
            var indexOfPipeId = groupDescription.Element.Fields.FindESRIIndex("PipeID");

            //save detected changes in the 'Type' field of pipes
            //we need to do this so that we can update connection points after save
            foreach (var item in groupDescription.Objects)
            {
                var pipeId = item.Values[indexOfPipeId] as string;
                // Objects without a PipeID are skipped because OnSaved looks up the recorded types
                // by pipe id.
                if (string.IsNullOrEmpty(pipeId))
                {
                    continue;
                }

                var newType = item.Values[indexOfType].ToNullableEnum<HeSewerType>();
                var oldType = item.StoredValues[indexOfType].ToNullableEnum<HeSewerType>();

                // Compares the edited value with the stored one; Dictionary.Add throws if two
                // changed objects in the batch share a PipeID.
                if (newType != oldType)
                {
                    m_pipeTypesById.Add(pipeId, newType);
                }
            }

            //catch attempts to change level or status of a pipe
            var element = Structure[GroupName];
            // Maps each level field to the status field it controls.
            var levelAndStatusIndices = new Dictionary<string, string>
            {
                {"FromLevel", "FromStatus"},
                {"ToLevel", "ToStatus"}
            };

            foreach (var pair in levelAndStatusIndices)
            {
                int levelIndex = element.Fields.FindESRIIndex(pair.Key);
                int statusIndex = element.Fields.FindESRIIndex(pair.Value);
                foreach (var item in groupDescription.Objects)
                {
                    //did a user attempt to change level/status?
                    if (item.ChangedFields.Contains(levelIndex) || item.ChangedFields.Contains(statusIndex))
                    {
                        //if the new level is null, the status is forced to 'false'
                        object newLevel;
                        // TryGetValue leaves newLevel null when the level is absent from Values,
                        // so a missing level also forces the status to false.
                        item.Values.TryGetValue(levelIndex, out newLevel);
                        if (newLevel == null)
                        {
                            item.Values[statusIndex] = false;
                        }
                    }
                }
            }
        }

        public override void OnSaved(IFogElementGroupEditing groupDescription)
        {
            var project = ObjectGroupFactory.Project;
            var pipeElement = ObjectGroupFactory.Project.Structure[GroupName];
            var pipeLossElement = ObjectGroupFactory.Project.Structure["PipeLosses"];

            //update pipe losses
            var queryFilter = FogQueryConstructor.FieldIsTrue(pipeElement, "IndividualRoughness");
            var queryFilter1 = GdbUtils.CreateQueryFilter(string.Empty, queryFilter);
            var list = new List<string>();
            using (var searchCursor = FOGCursor.MakeSearchCursor(pipeElement, queryFilter1, true))
            {
                //read all pipes that have an individual roughness
                list.AddRange(
                    searchCursor.Rows.Select(
                        row => pipeElement.GetRowValue<string>(row, "PipeID")));
            }
            // Holds the Name of each existing pipe-loss row, which holds a pipe id.
            var hashSet = new HashSet<string>();
            using (var searchCursor = FOGCursor.MakeSearchCursor(pipeLossElement, null, true))
            {
                foreach (var row in searchCursor.Rows)
                {
                    // find the pipe id from inside the row
                    var pipeId = pipeLossElement.GetRowValue<string>(row, "Name");

                    // add it to the hashset
                    hashSet.Add(pipeId);
                }
            }

            var indexOfName = pipeLossElement.Fields.FindESRIIndex("Name");

            using (var insertCursor = FOGCursor.MakeInsertCursor(pipeLossElement.ESRITable))
            {
                foreach (var name in list)
                {
                    // Ensures each flagged pipe has exactly one pipe-loss row; rows are only added
                    // here, never removed.
                    if (hashSet.Contains(name)) //existing pipe loss item
                        continue;

                    // The row buffer is filled with table defaults before the name is set, so the
                    // new row starts with default loss values.
                    var newRow = pipeLossElement.ESRITable.CreateRowBuffer();
                    newRow.FillRowBufferByDefaultValues(pipeLossElement.ESRITable);
                    newRow.set_Value(indexOfName, name);
                    insertCursor.InsertRow(newRow);
                }
            }

            // The pipe-loss sync above runs on every save, while type propagation and
            // connection-line updates run only when at least one pipe's type changed.
            if (m_pipeTypesById.Count == 0)
            {
                return;
            }

            var cp = project.Structure["ConnectionPoint"];
            var idIndex = cp.Fields.IDField.ESRIIndex;

            // Update the type of connection points belonging to changed pipes
            var filter = GdbUtils.CreateQueryFilter(FogQueryConstructor
                .MakeFieldsList(cp, true, false, cp.Fields.IDField.InternalName, "Type"),
                FogQueryConstructor.FieldIsNotNull(cp, "ConnectionPointID"));

            using (var updateCursor = FOGCursor.MakeUpdateCursor(cp.ESRIFeatureClass, filter))
            {
                foreach (var row in updateCursor.Rows)
                {
                    // The connection point's ID field value is looked up as a pipe id in the
                    // recorded changes.
                    var parentId = (string)GdbUtils.GetRowValue(row, idIndex);
                    if (!m_pipeTypesById.TryGetValue(parentId, out HeSewerType? type)) //no changed pipes connected
                        continue;

                    var value = cp.GetNullableRowValue<HeSewerType>(row, "Type");
                    // Only rows whose Type actually differs are written back.
                    if (type != value) //type changed
                    {
                        cp.SetRowValue(row, "Type", type);
                        updateCursor.UpdateCurrent();
                    }
                }
            }

            //release filter
            CommonUtils.ReleaseComObject(filter);

            // The connection lines of the changed pipes are rebuilt from their current data after
            // the types have been updated.
            var changedPipeIds = m_pipeTypesById.Keys.ToArray();
            var builder = new He7ConnectionLineBuilder(Structure);
            builder.UpdateConnectionsForTargetObjects(Structure["Pipe"], changedPipeIds);
        }

        /// <summary>
        /// Delegates to a validator that is created once from GroupName and Structure.
        /// </summary>
        public override IFogObjectValidationResult ValidateItemFromGroupEditing(IFogGroupEditedObject groupEditedObject)
        {
            if (m_groupControlValidator == null)
            {
                m_groupControlValidator = new He7PipeGroupControlValidator(GroupName, Structure);
            }

            return m_groupControlValidator.ValidateItemFromGroupEditing(groupEditedObject);
        }

        #endregion
    }
}
