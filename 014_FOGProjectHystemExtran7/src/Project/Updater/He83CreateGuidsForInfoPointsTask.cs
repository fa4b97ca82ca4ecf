/*
 * Project-update subtask that writes a newly generated GUID into the GUID field of every row of
 * the Infopunkt table.
 */
using System;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.ProjectManagement.Update.Subtasks;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.ProjectManagement.Update;

namespace FOG.Project.HystemExtran7.Project.Updater
{
    internal class He83CreateGuidsForInfoPointsTask : ProjectUpdateSubTask
    {
        public override string TaskName { get { return Resources.CREATE_GUIDS_FOR_INFO_POINTS_TASK_NAME; } }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            // Skipped when the database version before the update is known and is at least 59;
            // when the version is unknown, the task runs.
            if (workspaceName.DatabaseVersionBeforeUpdate.HasValue && workspaceName.DatabaseVersionBeforeUpdate.Value >= 59) { return; }

            var existingDatasets = CollectExistingDatasetNames(workspaceName.Workspace);
            const string infoPointsDatasetName = "Infopunkt";
            IDataset infoPointDataset;
            if (!existingDatasets.TryGetValue(infoPointsDatasetName, out infoPointDataset))
            {
                // A missing dataset fails the update with a validation exception that names the
                // dataset.
                throw new FogValidationException(String.Format(Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, infoPointsDatasetName));
            }

            var table = (ITable) infoPointDataset;
            int guidIdx = table.FindField("GUID");

            using (var cursor = FOGCursor.MakeUpdateCursor(table, null))
            {
                foreach (IRow row in cursor.Rows)
                {
                    // Any existing GUID value is overwritten, and each row is written back right
                    // after its value is set.
                    GdbUtils.SetRowValue(row, guidIdx, CommonUtils.CreateGUID());
                    cursor.UpdateCurrent();
                }
            }
        }
    }
}
