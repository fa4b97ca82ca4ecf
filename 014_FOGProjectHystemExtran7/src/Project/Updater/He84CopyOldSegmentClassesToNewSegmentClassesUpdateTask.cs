/*
 * Copies each row of the Segmentklasse table into Segmentklasse2 and then deletes Segmentklasse.
 * ID and Beschreibung are copied directly, Ueberstroemungshoehe goes into Wert, and Typ is set to
 * 0. When Segmentklasse no longer exists, the task returns without doing anything. A missing
 * Segmentklasse2 is written to the log as an error instead of being thrown, and the old table is
 * then kept.
 */
using FOG.Common;
using FOG.Common.Controls;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Subtasks;
using ESRI.ArcGIS.Geodatabase;
namespace FOG.Project.HystemExtran7.Project.Updater
{
    class He84CopyOldSegmentClassesToNewSegmentClassesUpdateTask : ProjectUpdateSubTask
    {
        public override string TaskName
        {
            get { return Properties.Resources.COPY_OLD_SEGMENT_CLASSES_TO_NEW_SEGMENT_CLASSES; } 
        }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            if (workspaceName.DatabaseVersionBeforeUpdate.HasValue)
            {
                // The task is skipped when the recorded pre-update version is 72 or higher.
                if (workspaceName.DatabaseVersionBeforeUpdate.Value >= 72)
                {
                    return;
                }
            }

            var existingDatasets = CollectExistingDatasetNames(workspaceName.Workspace);
            IDataset dataset;
            var datasetName = "Segmentklasse";
            var datasetName2 = "Segmentklasse2";

            try
            {
                if (!existingDatasets.TryGetValue(datasetName, out dataset))
                {
                    return;  // Die alte Klasse ist schon gelöscht. Also kann es wieder so sein dass die Unit bereits befüllt ist!!!
                }

                // This exception is caught below, so the update continues and only a log entry
                // records the problem.
                if(!existingDatasets.TryGetValue(datasetName2, out IDataset dataset2))
                    throw new FogValidationException(string.Format(Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, datasetName2));

                var table = (ITable)dataset;
                var table2 = (ITable)dataset2;

                // Old dataset
                var id = table.FindField("ID");
                var descriptionCol = table.FindField("Beschreibung");
                var ueberstromhoeheCol = table.FindField("Ueberstroemungshoehe");

                // New dataset
                var id2 = table2.FindField("ID");
                var description2Col = table2.FindField("Beschreibung");
                var ueberstrom2hoeheCol = table2.FindField("Wert");
                var wert_type = table2.FindField("Typ");

                // One buffer is reused for every row. All four target fields are set on each pass,
                // so no value carries over between rows.
                IRowBuffer buffer = table2.CreateRowBuffer();

                using (var reader = FOGCursor.MakeSearchCursor(table, null, true))
                {
                    using (var writer = FOGCursor.MakeInsertCursor(table2, true))
                    {
                        foreach (var row in reader.Rows)
                        {
                            // The nullable conversions carry empty source values over as null.
                            int? idValue = FogValuesConverter.ToNullableInteger(GdbUtils.GetRowValue(row, id));
                            string descriptionValue = (string)GdbUtils.GetRowValue(row, descriptionCol);
                            double? ueberstromhoeheValue = FogValuesConverter.ToNullableDouble(GdbUtils.GetRowValue(row, ueberstromhoeheCol));

                            // Every copied row gets Typ 0, so its Wert holds the former
                            // Ueberstroemungshoehe.
                            GdbUtils.SetRowValue(buffer, wert_type, 0);
                            GdbUtils.SetRowValue(buffer, id2, idValue);
                            GdbUtils.SetRowValue(buffer, description2Col, descriptionValue);
                            GdbUtils.SetRowValue(buffer, ueberstrom2hoeheCol, ueberstromhoeheValue);
                            writer.InsertRow(buffer);
                        }
                    }
                }
                // Löschung nur wenn das Kopieren geklappt hat ganz zum Schluss:
                dataset.Delete();
            }
            catch (FogValidationException e)
            {
                // Only FogValidationException is caught here; any other exception leaves the
                // method. Because the delete is the last step inside the try, Segmentklasse
                // remains whenever copying fails.
                Log.AddEntry(TaskName, e.Message, EventType.Error);
            }

        }
    }
}
