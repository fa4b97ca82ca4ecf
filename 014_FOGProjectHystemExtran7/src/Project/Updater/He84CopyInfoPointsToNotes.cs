/*
 * Moves every Infopunkt feature into the Notiz feature class and then deletes the Infopunkt
 * dataset. Each point yields one note that keeps its shape and copies Typ, Info, Autor and Datum
 * into Typ, Text_1, Bearbeiter_1 and Datum_1. The note is linked to the Name_Haltung element as
 * "Pipe" when that value is set, or else to the Name_Schacht element as "Manhole". A point with
 * both names yields a second, "Manhole" note. Notes are named with a running number starting at
 * "1", and Infopunkt is deleted only after the copy loop has finished without an exception.
 */
using FOG.Common;
using FOG.Common.Controls;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Subtasks;
using ESRI.ArcGIS.Geodatabase;
using System;

namespace FOG.Project.HystemExtran7.Project.Updater
{
    class He84CopyInfoPointsToNotes : ProjectUpdateSubTask
    {
        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            if (workspaceName.DatabaseVersionBeforeUpdate.HasValue)
            {
                // The task is skipped when the recorded pre-update version is 76 or higher.
                if (workspaceName.DatabaseVersionBeforeUpdate.Value >= 76)
                {
                    return;
                }
            }

            var existingDatasets = CollectExistingDatasetNames(workspaceName.Workspace);
            IDataset datasetPoint;
            var datasetNamePoint = "Infopunkt";
            // Both feature classes must exist, or a FogValidationException is thrown before
            // anything is copied or deleted.
            if (!existingDatasets.TryGetValue(datasetNamePoint, out datasetPoint))
                throw new FogValidationException(string.Format(Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, datasetNamePoint));

            IDataset datasetNote;
            var datasetNameNote = "Notiz";
            if (!existingDatasets.TryGetValue(datasetNameNote, out datasetNote))
                throw new FogValidationException(string.Format(Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, datasetNameNote));

            var classPoint = (IFeatureClass)datasetPoint;
            var classNote = (IFeatureClass)datasetNote;

            // Infopunkt
            var colPointNameHaltung = classPoint.FindField("Name_Haltung");
            var colPointNameSchacht = classPoint.FindField("Name_Schacht");
            var colPointTyp = classPoint.FindField("Typ");
            var colPointInfo = classPoint.FindField("Info");
            var colPointDatum = classPoint.FindField("Datum");
            var colPointBearbeiter = classPoint.FindField("Autor");

            // Notiz
            var colNotizName = classNote.FindField("Name");
            var colNotizElement = classNote.FindField("Element");
            var colNotizElementTyp = classNote.FindField("Elementtyp");
            var colNotizTyp = classNote.FindField("Typ");
            var colNotizText = classNote.FindField("Text_1");
            var colNotizDatum = classNote.FindField("Datum_1");
            var colNotizBearbeiter = classNote.FindField("Bearbeiter_1");

            // One buffer is reused for every insert. Each field it uses is reassigned for every
            // point, so no value carries over from one point to the next.
            IFeatureBuffer newFeatureBuffer = classNote.CreateFeatureBuffer();

            // The counter runs across all notes. For example, a first point with both names gives
            // notes "1" (Pipe) and "2" (Manhole), and a next point with only a Schacht name gives
            // "3".
            int valueCounter = 1;
            using (var reader = FOGCursor.MakeSearchCursor(classPoint, null, true))
            {
                using (var writer = FOGCursor.MakeInsertCursor(classNote, true))
                {
                    foreach (var feat in reader.Features)
                    {
                        string newIdValue = Convert.ToString(valueCounter);
                        newFeatureBuffer.Shape = feat.ShapeCopy;
                        GdbUtils.SetRowValue(newFeatureBuffer, colNotizName, newIdValue);
                        var valueNameHaltung = (string)GdbUtils.GetRowValue(feat, colPointNameHaltung);
                        var valueNameSchacht = (string)GdbUtils.GetRowValue(feat, colPointNameSchacht);
                        // Taken before the branch below, which can only record one element per
                        // note.
                        var createForManholeAndPipe = !string.IsNullOrEmpty(valueNameHaltung) && !string.IsNullOrEmpty(valueNameSchacht);

                        string element_type = null;
                        string element = null;

                        // Name_Haltung wins when both names are set. When neither is set,
                        // Elementtyp and Element are written as null.
                        if (!string.IsNullOrEmpty(valueNameHaltung))
                        {
                            element_type = "Pipe";
                            element = valueNameHaltung;
                        }
                        else if (!string.IsNullOrEmpty(valueNameSchacht))
                        {
                            element_type = "Manhole";
                            element = valueNameSchacht;
                        }

                        GdbUtils.SetRowValue(newFeatureBuffer, colNotizElementTyp, element_type);
                        GdbUtils.SetRowValue(newFeatureBuffer, colNotizElement, element);

                        var valueForeignId = GdbUtils.GetRowValue(feat, colPointTyp);
                        GdbUtils.SetRowValue(newFeatureBuffer, colNotizTyp, valueForeignId);

                        var valueInfo = GdbUtils.GetRowValue(feat, colPointInfo);
                        GdbUtils.SetRowValue(newFeatureBuffer, colNotizText, valueInfo);

                        var valueBearbeiter = GdbUtils.GetRowValue(feat, colPointBearbeiter);
                        GdbUtils.SetRowValue(newFeatureBuffer, colNotizBearbeiter, valueBearbeiter);

                        var valueDatum = GdbUtils.GetRowValue(feat, colPointDatum);
                        GdbUtils.SetRowValue(newFeatureBuffer, colNotizDatum, valueDatum);

                        writer.InsertFeature(newFeatureBuffer);
                        valueCounter++;

                        // Only Name, Elementtyp and Element are changed for the second note; its
                        // shape, Typ, Text_1, Bearbeiter_1 and Datum_1 are still in the buffer
                        // from the first insert.
                        if (createForManholeAndPipe)
                        {
                            newIdValue = Convert.ToString(valueCounter);
                            GdbUtils.SetRowValue(newFeatureBuffer, colNotizName, newIdValue);
                            GdbUtils.SetRowValue(newFeatureBuffer, colNotizElementTyp, "Manhole");
                            GdbUtils.SetRowValue(newFeatureBuffer, colNotizElement, valueNameSchacht);

                            writer.InsertFeature(newFeatureBuffer);
                            valueCounter++;
                        }
                    }
                }
            }

            // Loeschen zum Schluss
            datasetPoint.Delete();
        }

        public override string TaskName
        {
            get { return Properties.Resources.CONVERT_INFO_POINTS_TO_NOTES; }
        }
    }
}
