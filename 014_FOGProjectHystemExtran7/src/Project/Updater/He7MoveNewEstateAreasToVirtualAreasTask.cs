/*
 * Converts each new-estate polygon (Neubauflachen) into a virtual area (Fiktivflaeche), then
 * removes the new-estate dataset. DoPerform reads all source features into field-name-to-value
 * maps and inserts one virtual area per map. It then renames the Neubauflachen element type in
 * Gruppenzuordnung to Fiktivflaeche and finally deletes Neubauflachen. Validation errors are
 * logged rather than thrown, and a missing Neubauflachen dataset ends the task without a log
 * entry.
 */
namespace FOG.Project.HystemExtran7.Project.Updater
{
    using System.Collections.Generic;

    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;

    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Common.Controls;
    using FOG.Project.ProjectManagement.Update;
    using FOG.Project.ProjectManagement.Update.Subtasks;

    using Resources = FOG.Project.HystemExtran7.Properties.Resources;

    internal class He7MoveNewEstateAreasToVirtualAreasTask : ProjectUpdateSubTask
    {
        /// <summary>
        /// Shape Field Key name.
        /// </summary>
        private const string ShapeFieldKeyName = "Shape";

        /// <summary>
        /// The new estates dataset name.
        /// </summary>
        private const string NEW_ESTATE_DATASET_NAME = "Neubauflachen";

        /// <summary>
        /// The virtual area dataset name.
        /// </summary>
        private const string VIRTUAL_AREA_DATASET_NAME = "Fiktivflaeche";

        public override string TaskName
        {
            get
            {
                return Resources.CONVERT_NEW_ESTATE_AREAS_TO_VIRTUAL_AREAS_TASK;
            }
        }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            IDictionary<string, IDataset> existingDataSets = CollectExistingDatasetNames(workspaceName.Workspace);
            // Without Neubauflachen there is nothing to convert, including after an earlier run
            // has deleted it, so the task returns without logging.
            if (!existingDataSets.TryGetValue(NEW_ESTATE_DATASET_NAME, out IDataset previousNewEstateDataset))
            {
                return;
            }

            try
            {
                string virtualAreaDataSetName = VIRTUAL_AREA_DATASET_NAME;
                if (!existingDataSets.TryGetValue(virtualAreaDataSetName, out IDataset virtualAreaDataset))
                {
                    throw new FogValidationException(string.Format(FOG.Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, virtualAreaDataSetName));
                }

                IFeatureClass newEstateFeatureClass = (IFeatureClass)previousNewEstateDataset;
                var values = this.GetNewEstateInformation(newEstateFeatureClass);

                IFeatureClass virtualAreaFeatureClass = (IFeatureClass)virtualAreaDataset;
                this.WriteNewEstateInfoToVirtualAreas(virtualAreaFeatureClass, values);

                // Gruppenzuordnung is checked only after the virtual areas are inserted. If it is
                // missing, the error is logged, the inserted virtual areas remain and
                // Neubauflachen is not deleted.
                string groupAssignmentDatasetName = "Gruppenzuordnung";
                if (!existingDataSets.TryGetValue(groupAssignmentDatasetName, out IDataset groupAssignmentDataset))
                {
                    throw new FogValidationException(string.Format(FOG.Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, groupAssignmentDatasetName));
                }

                ITable groupAssignmentTable = (ITable)groupAssignmentDataset;
                this.ChangeGroupAssignments(groupAssignmentTable);

                // Deletion comes last, so the source is removed only when copying and reassignment
                // both finished without a validation error.
                previousNewEstateDataset.Delete();
            }
            catch (FogValidationException exception)
            {
                this.Log.AddEntry(this.TaskName, exception.Message, EventType.Error);
            }
        }

        /// <summary>
        /// Gets the New Estate information. 
        /// This collects all information of the new estate feature and returns it in a data object mapping field names to field values.
        /// </summary>
        /// <param name="newEstateFeatureClass">
        /// The new estate source <see cref="IFeatureClass"/>.
        /// </param>
        /// <returns>
        /// The data object mapping field names to field values.
        /// </returns>
        private IList<IDictionary<string, object>> GetNewEstateInformation(IFeatureClass newEstateFeatureClass)
        {
            var values = new List<IDictionary<string, object>>();

            // Maps source field index to field name for editable, non-geometry fields other than
            // NeubauflachenType. Non-editable fields, such as the object ID, are left out.
            var fieldsToCopy = new Dictionary<int, string>();
            for (int fieldIndex = 0; fieldIndex < newEstateFeatureClass.Fields.FieldCount; fieldIndex++)
            {
                IField field = newEstateFeatureClass.Fields.get_Field(fieldIndex);
                if (field.Editable && field.Type != esriFieldType.esriFieldTypeGeometry && !field.Name.Equals("NeubauflachenType"))
                {
                    fieldsToCopy.Add(fieldIndex, field.Name);
                }
            }

            // A null filter reads every feature of the class.
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(newEstateFeatureClass, null, true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    var attributeMap = new Dictionary<string, object>();
                    foreach (KeyValuePair<int, string> fieldSetting in fieldsToCopy)
                    {
                        attributeMap.Add(fieldSetting.Value, feature.Value[fieldSetting.Key]);
                    }

                    // The geometry is written after the attribute fields, so an attribute named
                    // Shape would be replaced by it in the map.
                    attributeMap[ShapeFieldKeyName] = feature.ShapeCopy;
                    values.Add(attributeMap);
                }
            }

            return values;
        }

        /// <summary>
        /// Write the New Estate Information to the Virtual Areas.
        /// </summary>
        /// <param name="virtualAreaFeatureClass">
        /// The virtual area feature class.
        /// </param>
        /// <param name="values">
        /// The values.
        /// </param>
        private void WriteNewEstateInfoToVirtualAreas(IFeatureClass virtualAreaFeatureClass, IList<IDictionary<string, object>> values)
        {
            // Maps target field name to index for editable, non-geometry fields. A source value is
            // copied only where its name matches one of these exactly.
            var fieldsToCopy = new Dictionary<string, int>();
            for (int fieldIndex = 0; fieldIndex < virtualAreaFeatureClass.Fields.FieldCount; fieldIndex++)
            {
                IField field = virtualAreaFeatureClass.Fields.get_Field(fieldIndex);
                if (field.Editable && field.Type != esriFieldType.esriFieldTypeGeometry)
                {
                    fieldsToCopy.Add(field.Name, fieldIndex);
                }
            }

            int areaFieldIndex = this.GetExpectedFieldId(virtualAreaFeatureClass, "Flaeche");
            int originalFieldIndex = this.GetExpectedFieldId(virtualAreaFeatureClass, "Ursprungsflaeche");
            int positionFieldIndex = this.GetExpectedFieldId(virtualAreaFeatureClass, "Fiktive_Lage");
            int independentFieldIndex = this.GetExpectedFieldId(virtualAreaFeatureClass, "UnabhangigeZuordnung");

            // One buffer is reused for all inserts. Every attribute map has the same keys, so each
            // row overwrites the same set of fields.
            IFeatureBuffer buffer = virtualAreaFeatureClass.CreateFeatureBuffer();
            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(virtualAreaFeatureClass, true))
            {
                foreach (var attributeMap in values)
                {
                    // The stored geometry is read as IArea to get its area and centroid. The new
                    // shape is built from these two values rather than from the original polygon.
                    // For example, an estate of area 400 yields Flaeche = 400.
                    IArea area = (IArea)attributeMap[ShapeFieldKeyName];

                    buffer.Shape = GeometryUtils.CreateCircleForArea(area.Area, area.Centroid);
                    buffer.set_Value(areaFieldIndex, area.Area);
                    buffer.set_Value(positionFieldIndex, false);
                    buffer.set_Value(independentFieldIndex, false);

                    // These copies run after the fixed values above, so a source field named
                    // Flaeche, Fiktive_Lage or UnabhangigeZuordnung overrides them.
                    foreach (KeyValuePair<string, object> attributeValueSetup in attributeMap)
                    {
                        // The Neubaugebiet value goes to Ursprungsflaeche. It is also copied by
                        // name below if the target has a Neubaugebiet field.
                        if (attributeValueSetup.Key == "Neubaugebiet")
                        {
                            buffer.set_Value(originalFieldIndex, attributeValueSetup.Value);
                        }

                        if (fieldsToCopy.ContainsKey(attributeValueSetup.Key))
                        {
                            int fieldIndex = fieldsToCopy[attributeValueSetup.Key];
                            buffer.set_Value(fieldIndex, attributeValueSetup.Value);
                        }
                    }

                    cursor.InsertFeature(buffer);
                }
            }
        }

        /// <summary>
        /// Changes the group assignments.
        /// </summary>
        /// <param name="groupAssignmentsTable">
        /// The group assignments table.
        /// </param>
        private void ChangeGroupAssignments(ITable groupAssignmentsTable)
        {
            string elementTypeFieldName = "Elementtyp";
            // Selects rows whose Elementtyp equals the new-estate dataset name and rewrites that
            // value to the virtual area dataset name, so these rows refer to the dataset the
            // features were moved to.
            string queryFilter = FogQueryConstructor.FieldEquals(elementTypeFieldName, NEW_ESTATE_DATASET_NAME);
            IQueryFilter filer = GdbUtils.CreateQueryFilter(string.Empty, queryFilter);
            int elememtTypeFieldIndex = groupAssignmentsTable.FindField(elementTypeFieldName);
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(groupAssignmentsTable, filer))
            {
                foreach (IRow row in cursor.Rows)
                {
                    row.set_Value(elememtTypeFieldIndex, VIRTUAL_AREA_DATASET_NAME);
                    cursor.UpdateCurrent();
                }
            }
        }
    }
}
