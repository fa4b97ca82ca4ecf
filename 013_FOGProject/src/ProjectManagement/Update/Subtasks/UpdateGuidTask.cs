/*
 * Replaces GUID strings stored in a target field with matching IDs taken from a dictionary table.
 * ConstructContext opens both tables and looks up the three field indexes. If the dictionary has
 * no GUID field, the task logs an info entry and stops. Otherwise
 * CollectIdsByGuidsFromDictionaryDataset builds a GUID-to-ID map, and
 * ReplaceGuidsWithIdsInTargetField walks every target row, writing the ID where the GUID is found
 * and logging it where not. Any exception is rethrown wrapped in a message naming the target
 * dataset and field.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    public class UpdateGuidTask : ProjectUpdateSubTask
    {
        public DatasetConnection DictionaryTable { get; set; }
        public string DictionaryIdField { get; set; }
        public string DictionaryGuidField { get; set; }
        public DatasetConnection TargetDataset { get; set; }
        public string TargetFieldName { get; set; }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            InitializeLogByDefaultIfNull();
            try
            {
                TaskExecutingContext context = ConstructContext(workspaceName.Workspace);

                // FindField returned -1, so there is no GUID column to read. The task ends with an
                // info entry and leaves the target unchanged.
                if (context.DictionaryGuidFieldIndex < 0)
                {
                    Log.AddEntry(TaskName, string.Format(Resources.GUID_FIELD_DOESNT_EXIST_TEMPLATE, DictionaryGuidField, DictionaryTable.DatasetName), EventType.Info);
                    return;
                }
                IDictionary<string, string> idsByGuidsInDictionary = CollectIdsByGuidsFromDictionaryDataset(context);
                ReplaceGuidsWithIdsInTargetField(context, idsByGuidsInDictionary);
            }
            catch (Exception exception)
            {
                throw new Exception(string.Format(Resources.ERROR_UPDATING_GUID_TEMPLATE, TargetDataset.DatasetName, TargetFieldName, exception.Message), exception);
            }
        }

        private IDictionary<string, string> CollectIdsByGuidsFromDictionaryDataset(TaskExecutingContext context)
        {
            IDictionary<string, string> idsByGuidsInDictionary = new Dictionary<string, string>();
            // Only rows with both values set are read. For example, with an ID field CODE and a
            // GUID field GID, the where clause is "CODE IS NOT NULL AND GID IS NOT NULL".
            IQueryFilter query = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(new[] { context.DictionaryDataset.OIDFieldName, DictionaryIdField, DictionaryGuidField }), string.Format("{0} IS NOT NULL AND {1} IS NOT NULL", DictionaryIdField, DictionaryGuidField));

            using (FOGCursor dictionaryCursor = FOGCursor.MakeSearchCursor(context.DictionaryDataset, query, true))
            {
                foreach (IRow dictionaryRow in dictionaryCursor.Rows)
                {
                    // The casts assume both fields hold strings. Any other value type throws, and
                    // DoPerform wraps that exception.
                    string id = (string)GdbUtils.GetRowValue(dictionaryRow, context.DictionaryIdFieldIndex);
                    string guid = (string)GdbUtils.GetRowValue(dictionaryRow, context.DictionaryGuidFieldIndex);
                    // The indexer overwrites instead of throwing. If two dictionary rows share a
                    // GUID, the ID from the last row read wins.
                    idsByGuidsInDictionary[guid] = id;
                }
            }
            return idsByGuidsInDictionary;
        }

        private void ReplaceGuidsWithIdsInTargetField(TaskExecutingContext context, IDictionary<string, string> idsByGuidsInDictionary)
        {
            // A null filter means every row of the target is visited.
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(context.TargetDataset, null))
            {
                foreach (IRow featureRow in cursor.Rows)
                {
                    object guid = GdbUtils.GetRowValue(featureRow, context.TargetFieldIndex);
                    // A null cell is turned into the text "<db null>". This gives a readable log
                    // entry, and it avoids passing a null key, which TryGetValue would reject with
                    // an exception.
                    string guidString = guid != null ? ((string) guid) : "<db null>";

                    string idString;
                    // The lookup uses the default ordinal string comparison, so a GUID that
                    // differs from the dictionary only in letter case is not matched and is logged
                    // instead.
                    if (idsByGuidsInDictionary.TryGetValue(guidString, out idString))
                    {
                        featureRow.set_Value(context.TargetFieldIndex, idString);
                        cursor.UpdateCurrent();
                    }
                    else
                    {
                        Log.AddEntry(TaskName, string.Format(Resources.NO_REPLACEMENT_FOR_GUID_TEMPLATE, guidString, TargetDataset, TargetFieldName), EventType.Info);
                    }
                }
            }
        }

        /// <summary>
        /// Carries the opened tables and their field indexes between the methods. Each index is -1
        /// when FindField did not find the field.
        /// </summary>
        class TaskExecutingContext
        {
            public ITable DictionaryDataset { get; set; }
            public ITable TargetDataset { get; set; }
            public int DictionaryIdFieldIndex { get; set; }
            public int DictionaryGuidFieldIndex { get; set; }
            public int TargetFieldIndex { get; set; }
        }

        /// <summary>
        /// Both tables are opened from the same workspace as feature-workspace tables. Only the
        /// dictionary's GUID index is checked afterwards, in DoPerform.
        /// </summary>
        private TaskExecutingContext ConstructContext(IWorkspace workspace)
        {
            var featureWorkspace = (IFeatureWorkspace) workspace;
            ITable dictionaryTable = DictionaryTable.OpenAsTable(featureWorkspace);
            ITable targetDataset = TargetDataset.OpenAsTable(featureWorkspace);
            return new TaskExecutingContext
            {
                DictionaryDataset = dictionaryTable,
                TargetDataset = targetDataset,
                DictionaryIdFieldIndex = dictionaryTable.FindField(DictionaryIdField),
                DictionaryGuidFieldIndex = dictionaryTable.FindField(DictionaryGuidField),
                TargetFieldIndex = targetDataset.FindField(TargetFieldName)
            };
        }

        public override string TaskName
        {
            get { return Resources.REMOVE_GUIDS_TASK_NAME; }
        }
    }
}
