/*
 * Lets a subclass register RenameRules that rename a field in a named dataset. For each rule in
 * order, a clone of the old field is added under the new name, every row's value is copied across,
 * and the old field is deleted. A rule runs only when the old name exists and the new one does
 * not, so a rule that has already been applied is skipped. A dataset missing from the workspace
 * throws FogValidationException and stops the remaining rules.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.Controls;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Subtasks {
    public abstract class FogRenameSpecifiedFieldsTask : ProjectUpdateSubTask {
        private readonly List<RenameRule> m_renameRules = new List<RenameRule>();

        protected FogRenameSpecifiedFieldsTask() {
        }

        protected void AddRules(params RenameRule[] rules) {
            m_renameRules.AddRange(rules);
        }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName) {
            var datasetNames = CollectExistingDatasetNames(workspaceName.Workspace);
            foreach (var renameRule in m_renameRules) {

                IDataset dataset;
                if (!datasetNames.TryGetValue(renameRule.DatasetName, out dataset)) {
                    throw new FogValidationException(string.Format(Resources.CAN_T_FIND_DATASET_TEMPLATE, renameRule.DatasetName));
                }
                var table = (ITable) dataset;
                
                int newIndex = table.Fields.FindField(renameRule.NewFieldName);
                int oldIndex = table.Fields.FindField(renameRule.OldFieldName);
                // When both names exist, or neither does, the table is left unchanged.
                if (newIndex < 0 && oldIndex >= 0) {
                    var oldField = table.Fields.Field[oldIndex];
                    // Cloning keeps the old field's type, length and other settings; only the name
                    // is changed.
                    var newField = (IField) ((IClone) oldField).Clone();
                    ((IFieldEdit) newField).Name = renameRule.NewFieldName;
                    table.AddField(newField);
                    // The added field's position is looked up by name rather than assumed.
                    int addedFieldIndex = table.Fields.FindField(renameRule.NewFieldName);
                    CopyFieldForAllDatabaseRows(table, oldIndex, addedFieldIndex);
                    // The old field is deleted only after every row has been copied, so no values
                    // are lost.
                    table.DeleteField(oldField);
                }
            }
        }

        public override string TaskName {
            get { return Resources.RENAME_FIELDS_TASK_NAME; }
        }

        /// <summary>
        /// Uses no filter, so every row gets the old field's value in the new field.
        /// </summary>
        private void CopyFieldForAllDatabaseRows(ITable table, int oldIndex, int newIndex) {
            using (var cursor = Common.FOGCursor.MakeUpdateCursor(table, null)) {
                foreach (IRow row in cursor.Rows) {
                    row.Value[newIndex] = row.Value[oldIndex];
                    cursor.UpdateCurrent();
                }
            }
        }

        protected class RenameRule {
            public string DatasetName { get; set; }

            public string OldFieldName { get; set; }

            public string NewFieldName { get; set; }
        }
    }
}
