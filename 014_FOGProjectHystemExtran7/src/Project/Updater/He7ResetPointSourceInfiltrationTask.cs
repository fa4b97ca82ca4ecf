/*
 * Sets Fremdwasserzuschlag to 0 on every Einzeleinleiter row whose Herkunft is not 4, but only
 * when the database version before the update was below 13 or unknown. The dataset is looked up
 * among the workspace's existing datasets and used as a feature class, and the rows are changed
 * one at a time through an update cursor.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Subtasks;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.HystemExtran7.Properties;
using CommonResources = FOG.Common.Properties.Resources;

namespace FOG.Project.HystemExtran7.Project.Updater
{
  internal class He7ResetPointSourceInfiltrationTask : ProjectUpdateSubTask
  {
    public override string TaskName
    {
      get
      {
        return Resources.RESET_INFILTRATION_TASK_NAME;
      }
    }

    protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
    {
      // A null previous version lets the reset run; a known version of 13 or higher skips it.
      if (workspaceName.DatabaseVersionBeforeUpdate != null)
      {
        if (workspaceName.DatabaseVersionBeforeUpdate.Value >= 13)
        {
          return;
        }
      }

      var existingDatasets = CollectExistingDatasetNames(workspaceName.Workspace);

      IDataset pointSourceDataset;
      string pointSourceName = "Einzeleinleiter";

      if (!existingDatasets.TryGetValue(
            pointSourceName,
            out pointSourceDataset))
      {
        // Unlike in the settlement migration task, this exception is not caught inside the task.
        throw new FogValidationException(string.Format(CommonResources.CAN_T_FIND_DATASET_TEMPLATE, pointSourceName));
      }

      var pointSourceFeatureClass = (IFeatureClass)pointSourceDataset;

      string queryString = FogQueryConstructor.FieldIsNotEqual("Herkunft", 4);

      int index = GetExpectedFieldId(pointSourceFeatureClass, "Fremdwasserzuschlag");

      IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, queryString);

      // Each matching row is written back with UpdateCurrent right after its value is set.
      using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(pointSourceFeatureClass, queryFilter))
      {
        foreach (IRow row in cursor.Rows)
        {
          GdbUtils.SetRowValue(row, index, 0.0d);
          cursor.UpdateCurrent();
        }
      }
    }

  }
}
