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

    /// <summary>
    /// Takes the catchments with a field for a SanitaryConnection object and creates sanitary catchments with attribute copied from the catchment feature class.
    /// Deletes the field for attribute SanitaryConnection in the catchment feature class.
    /// </summary>
    internal class He7CreateSanitaryCatchmentsFromCatchmentsWithSanitaryConnectionTask: ProjectUpdateSubTask
    {
        public override string TaskName
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// The catchment feature class field name.
        /// </summary>
        private const string CATCHMENT_SANITARY_CONNECTION_FIELD_NAME = "SchmutzAnschlussobjekt";

        /// <summary>
        /// The sanitary catchment dataset name.
        /// </summary>
        private const string SANITARY_CATCHMENT_DATASET_NAME = "TW_Einzugsgebiet";

        /// <summary>
        /// Performs the task. 
        /// </summary>
        /// <param name="workspaceName">
        /// The workspace Name.
        /// </param>
        /// <exception cref="FogValidationException">
        /// A <see cref="FogValidationException"/> is thrown when there is no <see cref="IFeatureClass"/> with the catchment 
        /// table name or sanitary catchment table name.
        /// </exception>
        /// <inheritdoc/>
        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            // Datasets are looked up by name; a project without either the catchment or the
            // sanitary catchment dataset is logged as an error rather than aborting the whole
            // update.
            IDictionary<string, IDataset> existingDataSets = CollectExistingDatasetNames(workspaceName.Workspace);

            string catchreaDataSetName = "Einzugsflachen";

            try
            {
                if (!existingDataSets.TryGetValue(catchreaDataSetName, out IDataset catchmentDataset))
                {
                    throw new FogValidationException(string.Format(FOG.Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, catchreaDataSetName));
                }

                if (!existingDataSets.TryGetValue(SANITARY_CATCHMENT_DATASET_NAME, out IDataset newCatchmentDataset))
                {
                    throw new FogValidationException(string.Format(FOG.Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, SANITARY_CATCHMENT_DATASET_NAME));
                }

                IFeatureClass catchmentClass = (IFeatureClass)catchmentDataset;
                IFeatureClass newCatchmentClass = (IFeatureClass)newCatchmentDataset;

                // A project that no longer has the sanitary connection field is treated as already
                // migrated, so the task does nothing and can safely run twice.
                int sanitaryConnectionFieldIndex = catchmentClass.FindField(CATCHMENT_SANITARY_CONNECTION_FIELD_NAME);
                if (sanitaryConnectionFieldIndex < 0)
                {
                    return;
                }

                // Attributes are gathered fully before any insert, so the source cursor is closed
                // before the insert cursor on the sanitary catchment class opens.
                IDictionary<string, CatchmentAttributes> catchmentAttributes = CollectCatchmentAttributes(catchmentClass, sanitaryConnectionFieldIndex);
                CreateSanitaryCatchments(
                    newCatchmentClass,
                    catchmentAttributes);

                // The field is dropped only after the inserts succeed; if a validation error is
                // thrown earlier, the field stays and the task can run again.
                this.DeleteField(catchmentClass, sanitaryConnectionFieldIndex);
            }
            catch (FogValidationException validationException)
            {
                base.Log.AddEntry(this.TaskName, validationException.Message, EventType.Error);
            }
        }
        
        private class CatchmentAttributes
        {
            public string SanitaryConnection { get; set; }

            public IGeometry Shape { get; set; }
        }

        /// <summary>
        /// Collects the catchment attributes.
        /// </summary>
        /// <param name="catchmentFeatureClass">
        /// The source <see cref="IFeatureClass"/>.
        /// </param>
        /// <param name="sanitaryConnectionFieldIndex">
        /// The sanitary connection field Index.
        /// </param>
        /// <returns>
        /// The <see cref="IDictionary{TKey,TValue}"/>.
        /// </returns>
        /// <exception cref="FogValidationException">
        /// A <see cref="FogValidationException"/> is thrown when there is no Name field in the catchment feature class.
        /// </exception>
        private IDictionary<string, CatchmentAttributes> CollectCatchmentAttributes(IFeatureClass catchmentFeatureClass, int sanitaryConnectionFieldIndex)
        {
            // Keyed by catchment name, so each name yields at most one sanitary catchment.
            IDictionary<string, CatchmentAttributes> values = new Dictionary<string, CatchmentAttributes>();

            // Only catchments whose sanitary connection is neither null nor an empty string are
            // copied.
            string catchmentQueryFilter = FogQueryConstructor.FieldIsNotNullOrEmptyString(CATCHMENT_SANITARY_CONNECTION_FIELD_NAME); 
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, catchmentQueryFilter);

            int nameIndex = catchmentFeatureClass.Fields.FindField("Name");

            if (nameIndex < 0)
            {
                throw new FogValidationException("Name field does not exist in catchment table");
            }

            using (FOGCursor catchmentCursor = FOGCursor.MakeSearchCursor(catchmentFeatureClass, filter, true))
            {
                foreach (IFeature catchmentFeature in catchmentCursor.Features)
                {
                    // The casts assume both values are strings or null; a non-string value in
                    // either field would throw an InvalidCastException.
                    string catchmentName = (string)catchmentFeature.Value[nameIndex];
                    string anschlussobjekt = (string)catchmentFeature.Value[sanitaryConnectionFieldIndex];
                    // A copy of the shape is taken because the cursor is recycling and the feature
                    // object is reused on the next row.
                    IGeometry feaureShape = catchmentFeature.ShapeCopy;

                    // When several catchments share a name, the first one read wins and the rest
                    // are skipped silently.
                    if (!values.ContainsKey(catchmentName))
                    {
                        values.Add(catchmentName, new CatchmentAttributes() { SanitaryConnection = anschlussobjekt, Shape = feaureShape });
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Creates the sanitary catchment features.
        /// </summary>
        /// <param name="sanitaryCatchmentFeatureClass">
        /// The sanitary Catchment Feature Class.
        /// </param>
        /// <param name="catchmentAttributes">
        /// The collected attribute values.
        /// </param>
        /// <exception cref="FogValidationException">
        /// A <see cref="FogValidationException"/> is thrown when the sanitary catchment feature class does not have a Name field or an AnschlussObjekt field.
        /// </exception>
        private void CreateSanitaryCatchments(IFeatureClass sanitaryCatchmentFeatureClass, IDictionary<string, CatchmentAttributes> catchmentAttributes)
        {
            string outputNameField = "Name";
            string sanitaryConnectionNameField = "Anschlussobjekt";

            int nameIndex = sanitaryCatchmentFeatureClass.FindField(outputNameField);
            if (nameIndex < 0)
            {
                throw new FogValidationException(
                    string.Format(
                        FOG.Common.Properties.Resources.CANT_FIND_FIELD,
                        outputNameField,
                        SANITARY_CATCHMENT_DATASET_NAME));
            }

            int sanitaryConnectionIndex = sanitaryCatchmentFeatureClass.FindField(sanitaryConnectionNameField);
            if (sanitaryConnectionIndex < 0)
            {
                throw new FogValidationException(
                    string.Format(
                        FOG.Common.Properties.Resources.CANT_FIND_FIELD,
                        sanitaryConnectionNameField,
                        SANITARY_CATCHMENT_DATASET_NAME));
            }

            // One buffer is reused for every insert; each iteration overwrites the name,
            // connection and shape, so no value leaks from the previous row.
            IFeatureBuffer buffer = GdbUtils.CreateFeatureBuffer(sanitaryCatchmentFeatureClass);

            using (FOGCursor insertCursor = FOGCursor.MakeInsertCursor(sanitaryCatchmentFeatureClass, true))
            {
                // An empty dictionary inserts nothing, but the field is still deleted afterwards.
                foreach (KeyValuePair<string, CatchmentAttributes> attributeValuePair in catchmentAttributes)
                {
                    buffer.set_Value(nameIndex, attributeValuePair.Key);
                    buffer.set_Value(sanitaryConnectionIndex, attributeValuePair.Value.SanitaryConnection);
                    buffer.Shape = attributeValuePair.Value.Shape;

                    insertCursor.InsertFeature(buffer);
                }
            }
        }
    }
}
