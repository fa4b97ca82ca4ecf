/*
 * Changes the file names in the ErgebnisAusgabedatei column of five parameter-set tables so they
 * end in ".idbr", and runs only when the stored version is unknown or below 44. Three tables are
 * also looked up under a second spelling of their name. A missing table or column throws
 * FogValidationException, which stops the tables that come after it.
 */
using System.Collections.Generic;
using System.IO;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Subtasks;
using CommonResources = FOG.Common.Properties.Resources;

namespace FOG.Project.HystemExtran7.Project.Updater
{
    internal class He8ChangeParameterResultFilesToHe8ResultDatabaseExtensions : ProjectUpdateSubTask
    {
        public override string TaskName
        {
            get { return Resources.ADAPT_RESULT_DATABASE_EXTENSIONS_TO_HE8; }
        }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            if (workspaceName.DatabaseVersionBeforeUpdate.HasValue)
            {
                // A null version counts as an old database; a known version of 44 or more skips
                // the task.
                if (workspaceName.DatabaseVersionBeforeUpdate.Value >= 44)
                    return;
            }

            IDictionary<string, IDataset> existingDatasets = CollectExistingDatasetNames(workspaceName.Workspace);

            ChangeExtensionForTextInColumn("ErgebnisAusgabedatei", existingDatasets, "ExtranParametersatz", "Extranparametersatz");
            ChangeExtensionForTextInColumn("ErgebnisAusgabedatei", existingDatasets, "HystemParametersatz", "Hystemparametersatz");
            ChangeExtensionForTextInColumn("ErgebnisAusgabedatei", existingDatasets, "ZebevParametersatz", "Zebevparametersatz");
            // These two tables have no second spelling, so if either is absent the task throws.
            ChangeExtensionForTextInColumn("ErgebnisAusgabedatei", existingDatasets, "LangzeitParametersatz", null);
            ChangeExtensionForTextInColumn("ErgebnisAusgabedatei", existingDatasets, "OtterKoenigerParametersatz", null);
        }

        private void ChangeExtensionForTextInColumn(string columnName, IDictionary<string, IDataset> existingDatasets, string tableName,
            string alternativeName = null)
        {
            if (!existingDatasets.TryGetValue(tableName, out IDataset dataset))
            {
                // The second spelling is tried only when the first name is not found, and the
                // exception names the first spelling.
                if (alternativeName == null || !existingDatasets.TryGetValue(alternativeName, out dataset))
                {
                    throw new FogValidationException(string.Format(CommonResources.CAN_T_FIND_DATASET_TEMPLATE, tableName));
                }
            }
            ChangeExtensionForTextInColumn(dataset, columnName);
        }

        private void ChangeExtensionForTextInColumn(IDataset dataset, string columnName)
        {
            ITable table = (ITable)dataset;
            int idxColumn = table.FindField(columnName);
            if (idxColumn < 0)
            {
                throw new FogValidationException(string.Format(CommonResources.CANT_FIND_FIELD, columnName, dataset.Name));
            }

            using (FOGCursor updateCursor = FOGCursor.MakeUpdateCursor(table, null))
            {
                foreach (IRow row in updateCursor.Rows)
                {
                    string text = (string)GdbUtils.GetRowValue(row, idxColumn);
                    // Null or empty values are left as they are.
                    if (string.IsNullOrEmpty(text)) continue;

                    // Path.ChangeExtension replaces the text after the last dot, or appends the
                    // extension if there is none. For example, "run.res" becomes "run.idbr" and
                    // "run" becomes "run.idbr".
                    string newText = Path.ChangeExtension(text, ".idbr");
                    // Values that already end in ".idbr" are not written back, which avoids
                    // needless row updates.
                    if (newText == text) continue;

                    GdbUtils.SetRowValue(row, idxColumn, newText);
                    updateCursor.UpdateCurrent();
                }
            }
        }
    }
}
