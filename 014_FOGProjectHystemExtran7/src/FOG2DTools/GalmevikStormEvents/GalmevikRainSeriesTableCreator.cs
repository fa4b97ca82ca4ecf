/*
 * Imports the per-index series of a .2dr rain file into a new geodatabase table. CreateTable gets
 * the file name, geodatabase path and table name from a dialog. The private overload validates
 * them, refuses a table that already exists, reads the file through
 * RainSeries2DWriter.ReadFromStream and fills the table with CreateTableInWorkspace under a wait
 * cursor.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Project;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    public class GalmevikRainSeriesTableCreator
    {
        private readonly IFogStructure m_structure;
        private readonly ApplicationContext m_appContext;
        public GalmevikRainSeriesTableCreator(IFogStructure structure)
        {
            m_structure = structure;
            m_appContext = new ApplicationContext(structure.Application);
        }

        public void CreateTable()
        {
            string geometryFileName;
            string tableName;
            string modelPath;
            using (var dialog = new LoadRainSeriesFileAsTableDialog(m_structure.Project))
            {
                // On cancel no file is opened and no table is created.
                if (dialog.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                    return;
                geometryFileName = dialog.RainFileName;
                modelPath = dialog.GeodatabasePath;
                tableName = dialog.TableName;
            }

            CreateTable(geometryFileName, modelPath, tableName);
        }


        private void CreateTable(string rainFileName, string geodatabasePath, string tableName)
        {
            // All inputs are checked before the rain file is opened.
            if (string.IsNullOrEmpty(rainFileName))
            {
                throw new FogValidationException("No rain file specified");
            }

            if (!FileSystemContext.Default.DirectoryExists(geodatabasePath))
            {
                throw new FogValidationException("Geodatabase directory must exist");
            }

            if (string.IsNullOrEmpty(tableName))
            {
                throw new FogValidationException("No table name specified");
            }

            // Resolved the same way GalmevikRainSeriesCreator writes it: in the project's 2D
            // workspace with .2dr appended.
            var rainSeriesFilePath = Path.Combine(m_structure.Project.GetWorkspace2D(),
                rainFileName + ".2dr");
            var workspace = GdbUtils.OpenWorkspaceFromFile(geodatabasePath);
            // An existing table stops the import instead of being replaced.
            if (GdbUtils.DatasetExists(workspace, tableName))
            {
                throw new FogValidationException(string.Format("Table {0} already exists in selected workspace", tableName));
            }

            Dictionary<int, double[]> rainSeriesForAllTimeSteps;
            // FileMode.Open throws if the rain file does not exist.
            using (var inFileStream = File.Open(rainSeriesFilePath,FileMode.Open))
            {
                string modelGuidInFile;
                Dictionary<string, double[]> buildingRainSeries;
                var writer = new RainSeries2DWriter();
                // Only the per-index series are passed on to the table.
                writer.ReadFromStream(inFileStream, out modelGuidInFile, out rainSeriesForAllTimeSteps, out buildingRainSeries);
            }

            using (new WaitCursorHelper().Start())
            {
                CreateTableInWorkspace(workspace, rainSeriesForAllTimeSteps,tableName);
            }
        }


        /// <summary>
        /// Creates an integer ID column and twelve double columns R0 to R11, then inserts one row
        /// per dictionary entry. For example, key 42 becomes ID 42, and R0 holds the first array
        /// element. Each array needs at least twelve elements, or the indexing throws.
        /// </summary>
        private void CreateTableInWorkspace(IWorkspace workspace, IDictionary<int, double[]> rainSeries, string tableName)
        {
            var fields = new System.Collections.Generic.List<IField>();
            var idField = GdbUtils.CreateField("ID", "ID", esriFieldType.esriFieldTypeInteger, 8,0);
            fields.Add(idField);
            for (int i = 0; i < 12; i++)
            {
                var name = string.Format("R{0}", i);
                var rainField = GdbUtils.CreateField(name, name, esriFieldType.esriFieldTypeDouble,
                    8, 0);
                fields.Add(rainField);
            }
            var table = GdbUtils.CreateTable(workspace, tableName, fields);
            // Indexes are looked up after the table is created, because added system fields shift
            // positions.
            int idFieldIdx = table.FindField("ID");
            var rainFieldIdxs = new System.Collections.Generic.Dictionary<int, int>();
            for (int i = 0; i < 12;i++)
            {
                var name = string.Format("R{0}", i);
                rainFieldIdxs.Add(i, table.FindField(name));
            }
            // One buffer is reused for every row; each entry overwrites ID and all twelve values
            // before the insert.
            var row = table.CreateRowBuffer();
            using (var cursor = FOGCursor.MakeInsertCursor(table, true))
            {
                foreach (var indexRainSeries in rainSeries)
                {
                    for (int i = 0; i < 12; i++)
                    {
                        row.set_Value(idFieldIdx, indexRainSeries.Key);
                        row.set_Value(rainFieldIdxs[i], indexRainSeries.Value[i]);
                    }
                    cursor.InsertRow(row);
                }
            }
        }
    }
}
