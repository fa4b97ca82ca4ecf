/*
 * Moves the ground classes from Bodenklasse_2D into Bodenklasse_2D2 for databases below version
 * 55, then deletes the old table. Each old row's ID, Beschreibung and ManningStricklerBeiwert go
 * into a new row with depth dependency switched off. A missing old table ends the task without a
 * log entry. A missing new table raises a FogValidationException, which is caught and logged as an
 * error, and the update continues.
 */
namespace FOG.Project.HystemExtran7.Project.Updater
{
    using Common;
    using Common.Controls;
    using Common.Properties;
    using ESRI.ArcGIS.Geodatabase;
    using FOG.Project.ProjectManagement.Update;
    using FOG.Project.ProjectManagement.Update.Subtasks;
    using GdbUtils = Common.GdbUtils;

    internal class He82CopyOld2DGroundclassesToNew2DGroundclassesUpdateTask : ProjectUpdateSubTask
    {
        /// <inheritdoc />
        public override string TaskName => HystemExtran7.Properties.Resources.COPY_OLD_2D_GROUNDCLASSES_TO_NEW_2D_GROUNDCLASSES;

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            // Runs when the version before the update is unknown or below 55.
            if (workspaceName.DatabaseVersionBeforeUpdate.HasValue == true && workspaceName.DatabaseVersionBeforeUpdate.Value >= 55)
            {
                return;
            }

            var datasetsByName = CollectExistingDatasetNames(workspaceName.Workspace);
            var oldGroundClassName = "Bodenklasse_2D";
            var newGroundClassName = "Bodenklasse_2D2";

            try
            {
                // Without the old table there is nothing to copy, so nothing is logged and nothing
                // is deleted.
                if (datasetsByName.TryGetValue(oldGroundClassName, out var oldTable) == false)
                {
                    return;
                }

                if (datasetsByName.TryGetValue(newGroundClassName, out var newTable) == false)
                {
                    throw new FogValidationException(
                        string.Format(Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, newGroundClassName));
                }

                var oldGroundClass = (ITable) oldTable;
                var newGroundClass = (ITable) newTable;

                var oldId = oldGroundClass.FindField("ID");
                var oldName = oldGroundClass.FindField("Beschreibung");
                var oldMsField = oldGroundClass.FindField("ManningStricklerBeiwert");
                var newId = newGroundClass.FindField("ID");
                var newName = newGroundClass.FindField("Beschreibung");
                var newMsField = newGroundClass.FindField("ManningStricklerBeiwert");
                var newIsDepthDependentField = newGroundClass.FindField("Kst_tiefenabhaengig");
                // One buffer is reused; all four fields are set again for each copied row.
                var newRow = newGroundClass.CreateRowBuffer();
                // Both cursors are disposed when their using blocks end, before the old table is
                // deleted below.
                using (var oldCursor = FOGCursor.MakeSearchCursor(oldGroundClass, null, true))
                {
                    using (var newCursor = FOGCursor.MakeInsertCursor(newGroundClass, true))
                    {
                        foreach (var row in oldCursor.Rows)
                        {
                            var id = FogValuesConverter.ToNullableInteger(GdbUtils.GetRowValue(row, oldId));
                            var name = (string) GdbUtils.GetRowValue(row, oldName);
                            var ms = FogValuesConverter.ToNullableDouble(GdbUtils.GetRowValue(row, oldMsField));

                            // the old ground classes have no depth dependency, so it is switched off in the new ones
                            GdbUtils.SetRowValue(newRow, newIsDepthDependentField, false);

                            GdbUtils.SetRowValue(newRow, newId, id);
                            GdbUtils.SetRowValue(newRow, newName, name);
                            GdbUtils.SetRowValue(newRow, newMsField, ms);
                            newCursor.InsertRow(newRow);
                        }
                    }
                }

                // Reached only after the whole copy loop has finished. An exception other than
                // FogValidationException passes the catch and leaves the old table in place.
                oldTable.Delete();
            }
            catch (FogValidationException exception)
            {
                // Only the validation failure is logged, as an error, and the update run goes on.
                this.Log.AddEntry(this.TaskName, exception.Message, EventType.Error);
            }
        }
    }
}
