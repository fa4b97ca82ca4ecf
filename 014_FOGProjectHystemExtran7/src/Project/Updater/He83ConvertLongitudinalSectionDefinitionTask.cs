/*
 * Rewrites the Inhalt blob of every Laengsschnitt row from a "{|}"-delimited string into the
 * encoding produced by PfadCsvParser.Encode. For each row the blob is read as text, split into a
 * list of entries, re-encoded, turned back into a blob and written back through an update cursor.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Subtasks;
using ESRI.ArcGIS.Geodatabase;
using System;
using System.Linq;
using Evdania.Extran.Data.DataObjects.StringListParser;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.Project.Updater
{
    class He83ConvertLongitudinalSectionDefinitionTask : ProjectUpdateSubTask
    {
        public override string TaskName
        {
            get { return Properties.Resources.CONVERT_LONGITIDINAL_SECTION_FORMAT_TASK_NAME; } 
        }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            if (workspaceName.DatabaseVersionBeforeUpdate.HasValue)
            {
                // The task is skipped when the recorded pre-update version is 68 or higher.
                if (workspaceName.DatabaseVersionBeforeUpdate.Value >= 68)
                {
                    return;
                }
            }

            var existingDatasets = CollectExistingDatasetNames(workspaceName.Workspace);
            IDataset dataset;
            var datasetName = "Laengsschnitt";
            if (!existingDatasets.TryGetValue(datasetName, out dataset))
                throw new FogValidationException(string.Format(Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, datasetName));

            var table = (ITable)dataset;
            var inhaltColNr = table.FindField("Inhalt");

            using (var writer = FOGCursor.MakeUpdateCursor(table, null))
            {
                foreach (var row in writer.Rows)
                {
                    var value = FogBlobConverter.ConvertToString(GdbUtils.GetRowValue(row, inhaltColNr));

                    string[] del = new string[1] { "{|}" };
                    // RemoveEmptyEntries drops blanks made by leading, trailing or doubled
                    // delimiters. For example, "A{|}{|}B{|}" becomes ["A","B"], and an empty
                    // string becomes an empty list.
                    var path = value.Split(del, StringSplitOptions.RemoveEmptyEntries).ToList();

                    var blob = FogBlobConverter.ConvertToBlob(PfadCsvParser.Encode(path));
                    GdbUtils.SetRowValue(row, inhaltColNr, blob);
                    // Each row is written back before the cursor moves on.
                    writer.UpdateCurrent();
                }
            }
        }
    }
}
