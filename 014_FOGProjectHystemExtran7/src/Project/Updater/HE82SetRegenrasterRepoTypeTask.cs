/*
 * Sets the Datentyp field of every row in the Regenraster table from what the folder in its
 * Verzeichnispfad field holds. A row whose folder exists and directly contains a file with an
 * extension listed in RegenrasterRepositoryFactory.hdf_ext is marked hdf5, and every other row is
 * marked file. DoPerform walks all rows with an update cursor and calls
 * PathContainsHDF5Rasterfiles for the folder check.
 */
using FOG.Common;
using FOG.Common.Controls;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Subtasks;
using System;
using Evdania.Extran.Data.DataObjects;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ArcGisSystem;
namespace FOG.Project.HystemExtran7.Project.Updater
{
    class HE82SetRegenrasterRepoTypeTask : ProjectUpdateSubTask
    {
        public override string TaskName
        {
            get { return Properties.Resources.INITIALIZE_TYPE_OF_RAIN_RASTER; }
        }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            // The task is skipped only when a pre-update version is recorded and is 57 or higher;
            // with no recorded version it always runs.
            if (workspaceName.DatabaseVersionBeforeUpdate.HasValue)
            {
                if (workspaceName.DatabaseVersionBeforeUpdate.Value >= 57)
                {
                    return;
                }
            }

            var existingDatasets = CollectExistingDatasetNames(workspaceName.Workspace);
            IDataset dataset;
            var datasetName = "Regenraster";
            if (!existingDatasets.TryGetValue(datasetName, out dataset))
                throw new FogValidationException(string.Format(Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, datasetName));

            var table = (ITable)dataset;
            var verzPfadColNr = table.FindField("Verzeichnispfad");
            var datentypColNr = table.FindField("Datentyp");

            using (var writer = FOGCursor.MakeUpdateCursor(table, null))
            {
                foreach (var row in writer.Rows)
                {
                    var value = (string)GdbUtils.GetRowValue(row, verzPfadColNr);
                    // The empty check and Directory.Exists run before the folder is enumerated, so
                    // a null, empty or missing path is marked file instead of making
                    // EnumerateFiles throw.
                    if (!string.IsNullOrEmpty(value) && Directory.Exists(value) && PathContainsHDF5Rasterfiles(value))
                        GdbUtils.SetRowValue(row, datentypColNr, (short)RegenrasterRepositoryType.hdf5);
                    else
                        GdbUtils.SetRowValue(row, datentypColNr, (short)RegenrasterRepositoryType.file);
                        
                    // Each row is written back as soon as its Datentyp is set.
                    writer.UpdateCurrent();
                }
            }
        }

        static bool PathContainsHDF5Rasterfiles(string absolutePath)
        {
            // Only the folder itself is searched, not its subfolders, and the first matching file
            // ends the scan.
            return Directory.EnumerateFiles(absolutePath, "*.*", SearchOption.TopDirectoryOnly)
                            .Any(filename => RegenrasterRepositoryFactory.hdf_ext.Contains(Path.GetExtension(filename)));
        }
    }
}
