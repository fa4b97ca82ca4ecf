/*
 * Writes default values into fields that a project update has just added. DoPerform orders the
 * requested defaults by dataset and opens one edit session, without an editor, around all of them.
 * AssignDefaults then handles each entry in turn: it opens the table, finds the field, and walks
 * an update cursor that writes the default into the field. If any entry throws, the error is
 * logged as critical and the whole session is aborted. Entries processed before the failure are
 * abandoned too, and the exception is not passed to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    public class InitializeInsertedFieldsWithDefaultsTask : ProjectUpdateSubTask
    {
        public override string TaskName
        {
            get { return Resources.UPDATE_DEFAULTS_FOR_NEW_FIELDS_TASK_NAME; }
        }

        /// <summary>
        /// A null list makes DoPerform return without opening an edit session.
        /// </summary>
        public IList<InsertedFieldDefault> DefaultsToInsert { get; set; }
        protected override TaskExecutor CreateExecutor()
        {
            return new DatabaseEditingTaskExecutor();
        }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            if (DefaultsToInsert == null)
            {
                return;
            }

            // OrderBy is lazy, so both Any and the foreach below sort the list. Sorting places
            // entries for the same dataset next to each other.
            var defaultsByDataset = DefaultsToInsert.OrderBy(fieldDefault => fieldDefault.Dataset);
            if (!defaultsByDataset.Any())
            {
                return;
            }

            FogWorkspaceEditingOperation editOperation = FogWorkspaceEditingOperation.CreateWithoutEditor((IWorkspace)workspaceName.Workspace);
            try
            {
                editOperation.StartEditing();
                foreach (InsertedFieldDefault fieldDefault in defaultsByDataset)
                {
                    AssignDefaults(fieldDefault, workspaceName.Workspace);
                }
                editOperation.StopEditing(string.Empty);
            }
            catch (Exception exception)
            {
                // The failure is only logged, not rethrown, so the caller sees a normal return.
                Log.AddEntry(TaskName, exception.Message, EventType.Critical);
                editOperation.AbortEditing();
            }
        }

        private void AssignDefaults(InsertedFieldDefault fieldDefault, IWorkspace workspace)
        {
            ITable table = fieldDefault.Dataset.OpenAsTable((IFeatureWorkspace)workspace);
            try
            {
                int fieldIndex = table.FindField(fieldDefault.FieldName);
                // FindField returns -1 for an unknown field name. The entry is then skipped with a
                // warning, while the other entries still run.
                if (fieldIndex < 0)
                {
                    Log.AddEntry(TaskName, string.Format(Resources.FIELD_DOESNT_EXIST_IN_DATASET_TEMPLATE, fieldDefault.FieldName, fieldDefault.Dataset.DatasetName), EventType.Warning);
                    return;
                }

                // For a nullable field, only rows whose value is null get the default, so existing
                // data is kept. For a non-nullable field no null test is added, so the update is
                // not limited to empty rows.
                string whereClause = String.Empty;
                if (table.Fields.get_Field(fieldIndex).IsNullable)
                {
                    whereClause = FogQueryConstructor.FieldIsNull(fieldDefault.FieldName);
                }
                IQueryFilter query = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(new[] { table.OIDFieldName, fieldDefault.FieldName }), whereClause);      
                using (FOGCursor updateCursor = FOGCursor.MakeUpdateCursor(table, query))
                {
                    foreach (IRow row in updateCursor.Rows)
                    {
                        row.set_Value(fieldIndex, fieldDefault.DefaultValue);
                        updateCursor.UpdateCurrent();
                    }
                }
                // The filter is released only after the cursor's using block has ended. The table
                // itself is released in the finally block, even on the early return for a missing
                // field.
                CommonUtils.ReleaseComObject(query);
            }
            finally
            {
                CommonUtils.ReleaseComObject(table);
            }
        }
    }

    /// <summary>
    /// One requested default: the dataset, the name of the new field, and the value written into
    /// its rows.
    /// </summary>
    public class InsertedFieldDefault
    {
        public DatasetConnection Dataset { get; set; }
        public String FieldName { get; set; }
        public Object DefaultValue { get; set; }
    }
}
