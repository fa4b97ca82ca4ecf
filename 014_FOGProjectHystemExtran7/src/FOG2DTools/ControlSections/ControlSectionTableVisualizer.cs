/*
 * Joins per-time-step control section results from a stored 2D simulation result to the control
 * section layer. Run asks for a result name and for volumes or runoff, then opens that result's
 * file geodatabase under the project's 2D workspace. A summary table with one row per control
 * section and one column per time step is read if present. Otherwise it is built from the result's
 * tables whose names start with "CS_". It is then joined to the layer by control section name.
 * Once built, the summary table stays in the result geodatabase and later runs reuse it.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Project.GUI;
using FOG.Project.HystemExtran7.Project;
using FOG.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FOG.Project.HystemExtran7.Properties;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools.ControlSections
{
    public class ControlSectionTableVisualizer
    {
        #region constant fields

        /// <summary>
        /// Runoff and volume each get their own summary table, so both can exist side by side in
        /// one result geodatabase.
        /// </summary>
        private const string CONTROL_SECTION_SUMMARY_TABLE_NAME_RUNOFF = "ControlSectionRunoff";
        private const string CONTROL_SECTION_SUMMARY_TABLE_NAME_RUNOFF_VOLUME = "ControlSectionRunoffVolume";

        /// <summary>
        /// Prefixes of the per-time-step columns; the time step index is appended, giving
        /// Abfluss_0, Abfluss_1 and so on.
        /// </summary>
        private const string RUNOFF_FIELD_NAME_PREFIX = "Abfluss_";
        private const string VOLUME_FIELD_NAME_PREFIX = "Abflussvolumen_";

        /// <summary>
        /// Name column of the summary table; it holds the control section name and is the join key
        /// on the table side.
        /// </summary>
        private const string NAME_FIELD_NAME = "Kontrollquerschnitt";

        #endregion constant fields

        #region constructors

        public ControlSectionTableVisualizer(IFogStructure structure)
        {
            m_structure = structure;
            m_appContext = new ApplicationContext(structure.Application);
        }

        #endregion constructors

        #region public methods

        /// <summary>
        /// Nothing happens if the dialog is cancelled. The choices are copied out before the form
        /// is disposed, and the table work runs under a wait cursor.
        /// </summary>
        public void Run()
        {
            string resultName;
            bool showVolume;

            using (FormLoadControlSectionResults formLoadControlSectionResults = new FormLoadControlSectionResults(m_structure.Project))
            {
                if (formLoadControlSectionResults.ShowDialog(m_appContext.ApplicationWnd) != DialogResult.OK)
                {
                    return;
                }
                resultName = formLoadControlSectionResults.ResultName;
                showVolume = formLoadControlSectionResults.ShowVolume;
            }

            using (new WaitCursorHelper().Start(applicationCursor: false))
            {
                VisualizeControlSectionForResult(resultName, showVolume);
            }
        }

        #endregion public methods

        #region private methods

        private void VisualizeControlSectionForResult(string resultName, bool showVolume)
        {
            // A result named "Run1" resolves to <2D workspace>\Run1.result\Result2D.gdb.
            string pathToResultWorkspace2D = Path.Combine(
                Path.Combine(m_structure.Project.GetWorkspace2D(), resultName + ".result"),
                "Result2D.gdb");
            IWorkspace workspace = GdbUtils.OpenWorkspaceFromFile(pathToResultWorkspace2D, WorkspaceType.FileGDB);

            string controlSectionSummaryTableName = showVolume ? CONTROL_SECTION_SUMMARY_TABLE_NAME_RUNOFF_VOLUME : CONTROL_SECTION_SUMMARY_TABLE_NAME_RUNOFF;
            ITable controlSectionSummaryTable = GdbUtils.OpenDatasetFromWorkspaceAsTable(workspace, controlSectionSummaryTableName);

            // A missing summary table is built on demand. If building throws, the partly created
            // table is removed so the next run starts over instead of opening an incomplete table,
            // and an error is shown.
            if (controlSectionSummaryTable == null)
            {
                try
                {
                    controlSectionSummaryTable = CreateControlSectionSummaryTable(workspace, showVolume);
                }
                catch (Exception)
                {
                    GdbUtils.DeleteTableInWorkspaceIfExists(workspace, controlSectionSummaryTableName);
                    m_appContext.ShowErrorMessage(Resources.CONTROL_SECTION_SUMMARY_FAILED);
                    return;
                }
            }

            // Still null here means the result holds no CS_ tables to build from.
            if (controlSectionSummaryTable == null)
            {
                m_appContext.ShowInfoMessage(Resources.NO_CONTROL_SECTION_RESULTS);
                return;
            }

            IFogElement controlSectionFogElement = m_structure["ControlSections"];
            IFeatureLayer controlSectionFeatureLayer = controlSectionFogElement.ESRIFeatureLayer;
            if (controlSectionFeatureLayer == null)
            {
                m_appContext.ShowInfoMessage(Resources.CONTROL_SECTION_LAYER_DOES_NOT_EXIST);
                return;
            }
            // Existing joins are removed first so the layer carries only this result's join.
            controlSectionFeatureLayer.RemoveAllJoins();
            string controlSectionIdFieldName = controlSectionFogElement.Fields["ControlSectionID"].ESRIName;
            // The layer's ControlSectionID field is matched to the summary table's name column. A
            // left outer join keeps control sections without a summary row; their result columns
            // show as null.
            TableJoinUtils.JoinAsOneToOneRelationship(
                "ControlSectionJoin",
                controlSectionFeatureLayer,
                controlSectionSummaryTable,
                NAME_FIELD_NAME,
                controlSectionIdFieldName,
                esriJoinType.esriLeftOuterJoin);

            m_appContext.ShowInfoMessage(string.Format(Resources.RESULTS_HAVE_BEEN_JOINED_TO_LAYER, controlSectionFeatureLayer.Name));
        }

        /// <summary>
        /// Each table named CS_&lt;section&gt; becomes one row keyed by &lt;section&gt;, so
        /// CS_Weir3 gives Weir3, and a table named just CS_ is ignored. The number of time-step
        /// columns is the row count of the first collected table. Returns null when no such table
        /// exists, before anything is created.
        /// </summary>
        private ITable CreateControlSectionSummaryTable(IWorkspace workspace, bool showVolume)
        {
            string controlSectionSummaryTableName = showVolume ?
                CONTROL_SECTION_SUMMARY_TABLE_NAME_RUNOFF_VOLUME : CONTROL_SECTION_SUMMARY_TABLE_NAME_RUNOFF;
            IEnumerable<IDataset> controlSectionSummaryTables = workspace.GetDatasetsOfType(esriDatasetType.esriDTTable);

            var tables = new Dictionary<string, ITable>();
            foreach (IDataset controlSectionSummaryTable in controlSectionSummaryTables)
            {
                if (controlSectionSummaryTable.Name.StartsWith("CS_") && controlSectionSummaryTable.Name.Length > 3)
                {
                    string shortName = controlSectionSummaryTable.Name.Substring(3, controlSectionSummaryTable.Name.Length - 3);
                    tables[shortName] = (ITable)controlSectionSummaryTable;
                }
            }

            if (!tables.Any())
            {
                return null;
            }

            List<string> tableNames = tables.Keys.ToList();
            int numberOfResultTimesteps = tables[tableNames[0]].RowCount(null);

            List<IField> fields = new List<IField>();
            fields.Add(GdbUtils.CreateField(
                NAME_FIELD_NAME,
                Resources.CONTROL_SECTION,
                esriFieldType.esriFieldTypeString,
                30,
                null,
                true));

            // Aliases get the time step index appended after a space.
            string fieldPrefix = showVolume ? VOLUME_FIELD_NAME_PREFIX : RUNOFF_FIELD_NAME_PREFIX;
            string fieldAlias = showVolume ? Resources.CONTROL_SECTION_VOLUME_FIELD_NAME_ALIAS : Resources.CONTROL_SECTION_RUNOFF_FIELD_NAME_ALIAS;
            for (int timeStep = 0; timeStep < numberOfResultTimesteps; timeStep++)
            {
                fields.Add(GdbUtils.CreateField(
                    fieldPrefix + timeStep.ToString(),
                    fieldAlias + " " + timeStep.ToString(),
                    esriFieldType.esriFieldTypeDouble,
                    8,
                    null,
                    true));
            }

            ITable controlSectionTable = GdbUtils.CreateTable(workspace, controlSectionSummaryTableName, fields);

            int nameFieldIndex = controlSectionTable.FindField(NAME_FIELD_NAME);
            // Maps a time step index to its column index in the new table.
            var valueFieldIndices = new Dictionary<int, int>();
            for (int timeStep = 0; timeStep < numberOfResultTimesteps; timeStep++)
            {
                valueFieldIndices[timeStep] = controlSectionTable.FindField(fieldPrefix + timeStep.ToString());
            }

            using (var insertCursor = FOGCursor.MakeInsertCursor(controlSectionTable, true))
            {
                // One row buffer is reused for every section, so all value columns are reset to
                // null before each fill; otherwise a section with fewer values would inherit the
                // previous section's numbers.
                IRowBuffer rowBuffer = controlSectionTable.CreateRowBuffer();
                foreach (string key in tableNames)
                {
                    GdbUtils.SetRowValue(rowBuffer, nameFieldIndex, key);
                    foreach (int valueFieldIndex in valueFieldIndices.Values)
                    {
                        GdbUtils.SetRowValue(rowBuffer, valueFieldIndex, null);
                    }
                    // Only time steps present in the source table are written; the others stay
                    // null.
                    IDictionary<int, double?> valueInTimestep = GetValuesFromOriginalTable(tables[key], showVolume);

                    foreach(var timestepValue in valueInTimestep)
                    {
                        int fieldIndex = valueFieldIndices[timestepValue.Key];
                        GdbUtils.SetRowValue(rowBuffer, fieldIndex, timestepValue.Value);
                    }
                    insertCursor.InsertRow(rowBuffer);
                }
            }

            return controlSectionTable;
        }

        /// <summary>
        /// Reads one section's value column, Vol for volume and Runoff otherwise, keyed by time
        /// step. The row with OID 1 becomes time step 0 and OID 5 becomes time step 4. Null cells
        /// stay null.
        /// </summary>
        private Dictionary<int, double?> GetValuesFromOriginalTable(ITable table, bool showVolume)
        {
            var values = new Dictionary<int, double?>();

            string outputFieldName = showVolume ? "Vol" : "Runoff";
            int outputFieldIndex = table.FindField(outputFieldName);
            using (var searchCursor = FOGCursor.MakeSearchCursor(table, null, true))
            {
                //Attention, in pickup tables OID starts at 1 not at 0
                foreach (IRow row in searchCursor.Rows)
                {
                    var value = (double?)GdbUtils.GetRowValue(row, outputFieldIndex);
                    values[row.OID - 1] = value;
                }
            }

            return values;
        }

        #endregion private methods

        #region private fields

        private readonly IFogStructure m_structure;
        private readonly ApplicationContext m_appContext;

        #endregion private fields
    }
}
