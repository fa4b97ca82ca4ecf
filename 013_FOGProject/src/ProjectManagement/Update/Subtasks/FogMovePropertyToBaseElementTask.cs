/*
 * Lets a subclass register MoveRules that carry a property column from one dataset to another,
 * matching rows on id fields. For each rule, in order, DoPerform finds both datasets by name,
 * checks the target property field and both id fields, reads an id-to-value map from the source,
 * writes the values to target rows whose id matches, and then deletes the source property field. A
 * rule whose source property field no longer exists is skipped, so running the task again after it
 * has succeeded changes nothing. A missing dataset or field throws FogValidationException and
 * stops the remaining rules, while rules already applied keep their changes.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.Controls;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Subtasks {
    public abstract class FogMovePropertyToBaseElementTask : ProjectUpdateSubTask {

        protected class MoveRule {
            public string SourceDatasetName { get; set; }

            public string SourceIdFieldName { get; set; }

            public string SourcePropertyFieldName { get; set; }

            public string TargetDatasetName { get; set; }

            public string TargetIdFieldName { get; set; }

            public string TargetPropertyFieldName { get; set; }
        }

        private readonly List<MoveRule> m_rules = new List<MoveRule>();

        protected FogMovePropertyToBaseElementTask() {
        }

        /// <summary>
        /// Rules are added to the end of the list and run in the order in which they were added.
        /// </summary>
        protected void AddRules(params MoveRule[] rules) {
            m_rules.AddRange(rules);
        }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName) {
            var datasetNames = CollectExistingDatasetNames(workspaceName.Workspace);
            
            foreach (var rule in m_rules) {

                IDataset dataset;
                if (!datasetNames.TryGetValue(rule.SourceDatasetName, out dataset)) {
                    throw new FogValidationException(string.Format(Resources.CAN_T_FIND_DATASET_TEMPLATE, rule.SourceDatasetName));
                }

                IDataset targetDataset;
                if (!datasetNames.TryGetValue(rule.TargetDatasetName, out targetDataset)) {
                    throw new FogValidationException(string.Format(Resources.CAN_T_FIND_DATASET_TEMPLATE, rule.TargetDatasetName));
                }

                var sourceTable = (ITable) dataset;
                var targetTable = (ITable) targetDataset;

                int sourceFieldIndex = sourceTable.Fields.FindField(rule.SourcePropertyFieldName);
                // An absent source field means the rule has nothing to move, and no other check is
                // made for it.
                if (sourceFieldIndex >= 0) {

                    int targetFieldIndex = targetTable.Fields.FindField(rule.TargetPropertyFieldName);
                    if (targetFieldIndex < 0) {
                        throw new FogValidationException(string.Format(Resources.CANT_FIND_FIELD, rule.TargetPropertyFieldName, rule.TargetDatasetName));
                    }
                    int sourceIndex = sourceTable.Fields.FindField(rule.SourceIdFieldName);
                    if (sourceIndex < 0) {
                        throw new FogValidationException(string.Format(Resources.CANT_FIND_FIELD, rule.SourceIdFieldName, rule.SourceDatasetName));
                    }
                    int targetIndex = targetTable.Fields.FindField(rule.TargetIdFieldName);
                    if (targetIndex < 0) {
                        throw new FogValidationException(string.Format(Resources.CANT_FIND_FIELD, rule.TargetIdFieldName, rule.TargetDatasetName));
                    }
                    // The source field is deleted only after its values have been written to the
                    // target. After the delete, those values exist only in the target.
                    var values = CollectValues(sourceTable, sourceIndex, sourceFieldIndex);
                    WriteValues(values, targetTable, targetIndex, targetFieldIndex);

                    var removedField = sourceTable.Fields.Field[sourceFieldIndex];
                    sourceTable.DeleteField(removedField);
                }
            }
        }

        /// <summary>
        /// Reads every row, keying each value by the string form of its id. A duplicate id makes
        /// Dictionary.Add throw, and that happens before the source field is deleted.
        /// </summary>
        private IDictionary<string, object> CollectValues(ITable sourceTable, int idFieldIndex, int propertyFieldIndex) {
            var result = new Dictionary<string, object>();
            using (var cursor = Common.FOGCursor.MakeSearchCursor(sourceTable, null, true)) {
                foreach (var row in cursor.Rows) {
                    var id = row.Value[idFieldIndex].ToString();
                    var value = row.Value[propertyFieldIndex];
                    result.Add(id, value);
                }
            }

            return result;
        }

        /// <summary>
        /// Updates every target row whose id string matches a source id, so an integer id 5 matches
        /// a source id stored as the text 5. Target rows without a match keep their current value.
        /// </summary>
        private void WriteValues(IDictionary<string, object> values, ITable targetTable, int idFieldIndex, int propertyFieldIndex) {
            using (var cursor = Common.FOGCursor.MakeUpdateCursor(targetTable, null)) {
                foreach (var row in cursor.Rows) {
                    var id = row.Value[idFieldIndex].ToString();
                    if (values.ContainsKey(id)) {
                        row.Value[propertyFieldIndex] = values[id];
                        cursor.UpdateCurrent();
                    }
                }
            }
        }

        public override string TaskName {
            get { return Resources.MOVE_PROPERTY_TASK_NAME; }
        }
    }
}
