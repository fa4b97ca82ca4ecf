/*
 * Widens string fields in a project workspace so that none is shorter than the field of the same
 * name in the project's template. A preparation pass walks the template workspace and records, for
 * each target table, the string fields to widen and the single-field attribute indexes on them. A
 * processing pass then handles each recorded field in turn: it backs up the values by OID, drops
 * the field's indexes and the field, adds a clone of the template field under the target's name,
 * rebuilds the indexes, and writes the values back inside an edit session. Every field is recorded
 * before any field is replaced, and a failure on one field is logged before the next field is
 * tried.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Project.ProjectManagement.Update.Abstract;
using FOG.Common.Properties;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.ProjectManagement.Update.Subtasks {
    public sealed class ExpandStringFieldTask : ProjectUpdateSubTask {

        /// <summary>
        /// The list starts empty; InitializeAlterings fills it and ExpandCollectedFields reads it.
        /// </summary>
        public ExpandStringFieldTask() {
            FieldAlterings = new List<DatasetFieldsAltering>();
        }

        /// <summary>
        /// Must be set before DoPerform runs, because the template workspace is opened through it.
        /// </summary>
        public IFogProjectTemplateDataset TemplateDataset { get; set; }

        public override string TaskName { get { return Resources.EXPAND_STRING_FIELD_TASK_NAME; } }

        private List<DatasetFieldsAltering> FieldAlterings { get; set; }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName) {
            // Opens the template workspace named by the project's template, which is the reference
            // for field lengths.
            var templateWorkspace = TemplateDataset.OpenTemplateWorkspace(workspaceName.GetTemplateName());
            InitializeAlterings(workspaceName.Workspace, templateWorkspace);
            ExpandCollectedFields();
        }

        #region Preparation

        private void InitializeAlterings(IWorkspace workspace, IWorkspace templateWorkspace) {
            // Every dataset type is requested from the iterator, and CanPerformFieldEditingFor
            // narrows the work to tables. The using block disposes the iterator after
            // LogUnopenedDatasets has read it.
            using (var safeIterator = new SafeDatasetIterator()) {
                safeIterator.Initalize(templateWorkspace, esriDatasetType.esriDTAny);
                foreach (IDataset templateDataset in safeIterator) {
                    try {
                        if (CanPerformFieldEditingFor(templateDataset)) {
                            var targetDataset = FindTargetDataset(templateDataset, workspace);
                            if (targetDataset != null) {
                                InitializeAlteringsForFields(templateDataset, targetDataset);
                            }
                        }
                    }
                    catch (CantAccessDatasetException ex) {
                        Log.AddEntry(TaskName, string.Format(Resources.CAN_T_ACCESS_DATASET_TEMPLATE, ex.DatasetName),
                                     EventType.Warning);
                    }
                }

                LogUnopenedDatasets(safeIterator);
            }
        }

        private bool CanPerformFieldEditingFor(IDataset dataset) {
            // Feature classes also implement ITable, so they pass this test along with plain
            // tables.
            return dataset is ITable;
        }

        /// <summary>
        /// Creates at most one DatasetFieldsAltering per target table, and only when the first
        /// field that needs widening is found, so tables with nothing to widen add no entry. An
        /// exception is logged as critical and ends the scan of this table. Fields recorded before
        /// the exception stay in the list.
        /// </summary>
        private void InitializeAlteringsForFields(IDataset templateDataset, IDataset targetDataset) {
            try {
                DatasetFieldsAltering datasetFieldsAltering = null;
                var templateTable = (ITable) templateDataset;
                var targetTable = (ITable) targetDataset;
                for (int fieldIndex = 0; fieldIndex < templateTable.Fields.FieldCount; fieldIndex++) {
                    var templateField = templateTable.Fields.Field[fieldIndex];
                    // Skips template fields that are not editable and template fields whose name
                    // the target table does not have.
                    if (templateField.Editable && (targetTable.FindField(templateField.Name) >= 0)) {
                        var targetField = targetTable.Fields.Field[targetTable.FindField(templateField.Name)];
                        if (IsExpandingRequired(templateField, targetField)) {
                            if (datasetFieldsAltering == null) {
                                datasetFieldsAltering = new DatasetFieldsAltering {TargetDataset = targetTable};
                                FieldAlterings.Add(datasetFieldsAltering);
                            }
                            // Records the target's own spelling of the name, which is later used
                            // to delete the field and to add its replacement.
                            datasetFieldsAltering.AddFieldToAlter(targetField.Name, templateField);
                        }
                    }
                }
            }
            catch (Exception ex) {
                Log.AddEntry(TaskName, ex.Message, EventType.Critical);
            }
        }

        /// <summary>
        /// Requires both fields to be strings, then compares lengths. A template length of 50
        /// against a target length of 20 returns true, while 20 against 50, or two equal lengths,
        /// returns false, so a field is never shortened.
        /// </summary>
        private bool IsExpandingRequired(IField templateField, IField targetField) {
            if ((templateField.Type != esriFieldType.esriFieldTypeString) || (targetField.Type != esriFieldType.esriFieldTypeString)) {
                return false;
            }

            return templateField.Length > targetField.Length;
        }

        #endregion

        #region Process

        private void ExpandCollectedFields() {
            // Flattens the per-table groups into one list of fields, in the order in which they
            // were recorded.
            var fieldAlterings = FieldAlterings.SelectMany(alterings => alterings.FieldAlterings).ToList();
            if (!fieldAlterings.Any()) {
                return;
            }

            foreach (var fieldAltering in fieldAlterings) {
                ExpandCollectedField(fieldAltering);
            }
        }

        /// <summary>
        /// Backup, replace and restore must run in this order, because deleting the field discards
        /// its stored values. Only dataset and field access exceptions are caught and logged here.
        /// Any other exception propagates out of ExpandCollectedFields, and the fields after it are
        /// not processed.
        /// </summary>
        private void ExpandCollectedField(FieldAltering fieldAltering) {
            try {
                var backup = BackupFieldValues(fieldAltering);
                ReplaceExistingFieldWithTemplate(fieldAltering);
                CopyValuesFromBackupWithinEditSession(fieldAltering, backup);
            }
            catch (CantAccessDatasetException ex) {
                // InitializeIndex raises this exception without a dataset name, and in that case
                // the generic message is used.
                if (string.IsNullOrEmpty(ex.DatasetName)) {
                    Log.AddEntry(TaskName, Resources.CAN_T_ACCESS_DATASET, EventType.Warning);
                }
                else {
                    Log.AddEntry(TaskName, string.Format(Resources.CAN_T_ACCESS_DATASET_TEMPLATE, ex.DatasetName), EventType.Warning);
                }
            }
            catch (CantAccessFieldException ex) {
                Log.AddEntry(TaskName, string.Format(Resources.CAN_T_ACCESS_FIELD_TEMPLATE, ex.FieldName, ex.DatasetName), EventType.Warning);
            }
        }

        /// <summary>
        /// Resolves the field's position first, then reads only the OID and that field from every
        /// row, and keys each value by its OID.
        /// </summary>
        private FieldValuesBackup BackupFieldValues(FieldAltering fieldAltering) {
            var backup = new FieldValuesBackup();
            fieldAltering.InitializeIndex();
            var filter = GdbUtils.CreateQueryFilter(
                Common.ArcGisSystem.FogQueryConstructor.MakeFieldsList(fieldAltering.TargetDataset.OIDFieldName,
                                                                fieldAltering.FieldName), string.Empty);
            using (var cursor = Common.FOGCursor.MakeSearchCursor(fieldAltering.TargetDataset, filter, true)) {
                foreach (var row in cursor.Rows) {
                    backup.Store(row.OID, row.Value[fieldAltering.FieldIndex]);
                }
            }

            return backup;
        }

        /// <summary>
        /// Indexes are dropped before the field is deleted and rebuilt only after the new field
        /// exists, because the rebuilt indexes must refer to the new field.
        /// </summary>
        private void ReplaceExistingFieldWithTemplate(FieldAltering fieldAltering) {
            var templateField = fieldAltering.TemplateField;
            var targetTable = fieldAltering.TargetDataset;
            RemoveAtrributeIndices(fieldAltering);
            RemoveTargetField(fieldAltering);
            CopyFieldToTable(templateField, targetTable, fieldAltering.FieldName);
            RestoreAttributeIndices(fieldAltering);
        }

        /// <summary>
        /// Resolves the template's domain by name in the target workspace, so the new field refers
        /// to a domain of its own workspace. Returns null when the template field has no domain.
        /// </summary>
        private IDomain GetTargetDomainIfApplicable(IDataset targetDataset, IField templateField) {
            if (templateField.Domain == null) {
                return null;
            }

            return ((IWorkspaceDomains) targetDataset.Workspace).get_DomainByName(templateField.Domain.Name);
        }

        /// <summary>
        /// The clone keeps the template's type and length. The alias is renamed only when the
        /// template alias equals the template name: with template ROAD, alias ROAD and target name
        /// Road, the alias becomes Road, while a distinct alias is kept as it is. The added field
        /// is never marked required.
        /// </summary>
        private void CopyFieldToTable(IField templateField, ITable targetTable, string name) {
            var domain = GetTargetDomainIfApplicable((IDataset) targetTable, templateField);
            var newField = (IFieldEdit)((ESRI.ArcGIS.esriSystem.IClone)templateField).Clone();
            newField.Name = name;
            if (templateField.AliasName == templateField.Name) {
                newField.AliasName = name;
            }
            newField.Required = false;
            newField.Domain = domain;
            targetTable.AddField(newField);
        }

        /// <summary>
        /// Each recorded index is looked up by name and deleted only if it is still present, so an
        /// index that has already gone is skipped.
        /// </summary>
        private static void RemoveAtrributeIndices(FieldAltering fieldAltering) {
            ITable table = fieldAltering.TargetDataset;
            foreach (var attributeIndexAltering in fieldAltering.AttributeIndexes) {
                int indexIndex;
                table.Indexes.FindIndex(attributeIndexAltering.Name, out indexIndex);
                if (indexIndex >= 0) {
                    var index = table.Indexes.Index[indexIndex];
                    GdbUtils.DeleteIndex(table, index);
                }
            }
        }

        /// <summary>
        /// Clearing Required before DeleteField lets the delete go through for fields that are
        /// marked required. The COM object of the deleted field is then released.
        /// </summary>
        private static void RemoveTargetField(FieldAltering fieldAltering) {
            ITable table = fieldAltering.TargetDataset;
            var targetField = table.Fields.Field[table.FindField(fieldAltering.FieldName)];
            if (targetField.Required) {
                ((IFieldEdit) targetField).Required = false;
            }
            table.DeleteField(targetField);
            CommonUtils.ReleaseComObject(targetField);
        }

        /// <summary>
        /// An index is recreated only when no index of that name exists, so an index is never added
        /// twice.
        /// </summary>
        private static void RestoreAttributeIndices(FieldAltering fieldAltering) {
            ITable table = fieldAltering.TargetDataset;
            foreach (var attributeIndexAltering in fieldAltering.AttributeIndexes) {
                int indexIndex;
                table.Indexes.FindIndex(attributeIndexAltering.Name, out indexIndex);
                if (indexIndex < 0) {
                    IIndex index = attributeIndexAltering.CreateIndex(fieldAltering);
                    table.AddIndex(index);
                }
            }
        }

        /// <summary>
        /// The values are written without an editor. On any exception the error is logged as
        /// critical and the session is aborted. The exception is swallowed, so the next field is
        /// still processed even though this field's schema has already been replaced.
        /// </summary>
        private void CopyValuesFromBackupWithinEditSession(FieldAltering fieldAltering, FieldValuesBackup fieldBackup) {
            var editingOperator = FogWorkspaceEditingOperation.CreateWithoutEditor(((IDataset) fieldAltering.TargetDataset).Workspace);
            try {
                editingOperator.StartEditing();
                CopyValuesFromBackup(fieldAltering, fieldBackup);
                editingOperator.StopEditing(string.Empty);
            }
            catch (Exception ex) {
                Log.AddEntry(TaskName, ex.Message, EventType.Critical);
                editingOperator.AbortEditing();
            }
        }

        private void CopyValuesFromBackup(FieldAltering fieldAltering, FieldValuesBackup fieldBackup) {
            // The field was deleted and added again, so its position may differ from the one used
            // for the backup. For example, a field at position 3 may now sit at the end, at
            // position 7, so the position is resolved again.
            fieldAltering.InitializeIndex();
            var filter =
                GdbUtils.CreateQueryFilter(Common.FOGCursor.MakeFieldsList(fieldAltering.TargetDataset.OIDFieldName, fieldAltering.FieldName), string.Empty);
            using (var cursor = Common.FOGCursor.MakeUpdateCursor(fieldAltering.TargetDataset, filter)) {
                foreach (var row in cursor.Rows) {
                    // A row with no stored value, for example one added between backup and
                    // restore, is left as it is so the other rows still get their values back.
                    if (!fieldBackup.Contains(row.OID)) {
                        continue;
                    }
                    row.Value[fieldAltering.FieldIndex] = fieldBackup.Extract(row.OID);
                    cursor.UpdateCurrent();
                }
            }
        }

        #endregion
        #region Supplementary Nested Classes

        /// <summary>
        /// Keeps the name, uniqueness and sort order of a single-field index, so that an equivalent
        /// index can be built on the replacement field.
        /// </summary>
        private class AttributeIndexAltering {

            public AttributeIndexAltering(string name) {
                Name = name;
            }

            public string Name { get; private set; }

            public bool IsUnique { get; set; }

            public bool IsAscending { get; set; }

            /// <summary>
            /// Looks up the field by name in the table's current schema, so it must be called after
            /// the replacement field has been added.
            /// </summary>
            public IIndex CreateIndex(FieldAltering fieldAltering) {
                ITable table = fieldAltering.TargetDataset;
                IIndexEdit index = new IndexClass();
                index.Name = Name;
                index.IsAscending = IsAscending;
                index.IsUnique = IsUnique;
                var fields = new FieldsClass();
                fields.AddField(table.Fields.Field[table.FindField(fieldAltering.FieldName)]);
                index.Fields = fields;
                return (IIndex) index;
            }

        }

        /// <summary>
        /// Describes one field to replace: its table, the template field to clone, the target's
        /// field name, the indexes to rebuild, and the field's position. FieldIndex is valid only
        /// after InitializeIndex and until the schema changes.
        /// </summary>
        private class FieldAltering {

            public FieldAltering(string fieldName, IField sourceField) {
                FieldName = fieldName;
                TemplateField = sourceField;
                AttributeIndexes = new List<AttributeIndexAltering>();
            }

            public ITable TargetDataset { get; set; }

            public IField TemplateField { get; private set; }

            public string FieldName { get; private set; }

            public int FieldIndex { get; private set; }

            public IList<AttributeIndexAltering> AttributeIndexes { get; private set; }

            /// <summary>
            /// A failure while reading the dataset name becomes a CantAccessDatasetException
            /// without a name. A failure in FindField becomes a CantAccessFieldException that
            /// carries both the dataset name and the field name.
            /// </summary>
            public void InitializeIndex() {
                string datasetName;
                try {
                    datasetName = ((IDataset) TargetDataset).Name;
                }
                catch (Exception ex) {
                    throw new CantAccessDatasetException(ex);
                }

                try {
                    FieldIndex = TargetDataset.FindField(FieldName);
                }
                catch (Exception ex) {
                    throw new CantAccessFieldException(ex) {DatasetName = datasetName, FieldName = FieldName};
                }
            }
        }

        /// <summary>
        /// Groups the fields to widen by target table. TargetDataset must be set before any field
        /// is added, because Validate throws InvalidOperationException otherwise.
        /// </summary>
        private class DatasetFieldsAltering {

            public DatasetFieldsAltering() {
                FieldAlteringsList = new List<FieldAltering>();
            }

            public ITable TargetDataset { get; set; }

            private IList<FieldAltering> FieldAlteringsList { get; set; }

            public IEnumerable<FieldAltering> FieldAlterings { get { return FieldAlteringsList; } }

            public void AddFieldToAlter(string name, IField sourceField) {
                Validate();
                var fieldAltering = new FieldAltering(name, sourceField) {TargetDataset = TargetDataset};
                AddAttributeIndexDescription(fieldAltering);
                FieldAlteringsList.Add(fieldAltering);
            }

            /// <summary>
            /// Walks the table's indexes on this field until Next returns null. It records only
            /// indexes that contain exactly one field, so an index over several fields is not
            /// rebuilt.
            /// </summary>
            private void AddAttributeIndexDescription(FieldAltering fieldAltering) {
                var foundedIndexes = TargetDataset.Indexes.FindIndexesByFieldName(fieldAltering.FieldName);
                IIndex index;
                while ((index = foundedIndexes.Next()) != null) {
                    if (index.Fields.FieldCount == 1) {
                        fieldAltering.AttributeIndexes.Add(new AttributeIndexAltering(index.Name) {IsUnique = index.IsUnique, IsAscending = index.IsAscending});
                    }
                }
            }

            private void Validate() {
                if (TargetDataset == null) {
                    throw new InvalidOperationException("TargetDataset is not initialized");
                }
            }
        }

        /// <summary>
        /// Store overwrites the value of an OID that is already present. Extract throws
        /// KeyNotFoundException for an unknown OID, which is why callers test Contains first.
        /// </summary>
        private class FieldValuesBackup {
            public void Store(int oid, object value) {
                m_valuesByOid[oid] = value;
            }

            public object Extract(int oid) {
                return m_valuesByOid[oid];
            }

            public bool Contains(int oid) {
                return m_valuesByOid.ContainsKey(oid);
            }

            private readonly IDictionary<int, object> m_valuesByOid = new Dictionary<int, object>();
        }
        #endregion
    }
}
