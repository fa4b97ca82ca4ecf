/*
 * Reads the time series of one manhole or pipe from a native result database, turns each quantity
 * that has at least one value into a table in the scratch workspace and draws one time-series
 * graph per table. ShowResultsForElement opens the database, collects curves through AddCurve
 * while it is open, and closes it in a finally block. Only after that does it build the tables
 * through CreateTimeSeriesTable and pass them to a GraphCreator made from the structure given to
 * the constructor. The private Curve class carries the suffix, label, unit and known values
 * between these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ESRI.ArcGIS.Geodatabase;
using Evdania.Extran.Database;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Results;
using FOG.Project.HystemExtran7.FOG2DTools.ResultDiagrams;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Results.TimeSerieViewer
{
    /// <summary>
    /// Shows the curves a result database holds of one manhole or pipe, each as a graph over the
    /// time: the water level of a manhole, the flow and the velocity of a pipe.
    /// </summary>
    internal class He7ElementResultViewingWorkflow
    {
        /// <summary>
        /// The structure every graph of this workflow is created in, handed to GraphCreator on each
        /// call.
        /// </summary>
        private readonly IFogStructure m_structure;

        public He7ElementResultViewingWorkflow(IFogStructure structure)
        {
            m_structure = structure;
        }

        /// <summary>
        /// An element whose curves the database does not hold is reported as an
        /// InvalidOperationException.
        /// </summary>
        public void ShowResultsForElement(IFogResultName result, string elementName, string id)
        {
            var curves = new List<Curve>();
            var database = new DirectDatabase();
            // The database is closed in the finally block even when reading fails. AddCurve copies
            // the values into lists, so the curves no longer depend on the reader once the
            // database is closed.
            database.Open(result.ResultFile);
            try
            {
                var reader = new He7NativeResultDatabaseImporter(database);
                // An element name other than "Manhole" or "Pipe" adds no curve and so ends in the
                // exception below. A row whose zeitpunkt is null makes .Value throw
                // InvalidOperationException.
                if (elementName == "Manhole")
                {
                    var rows = reader.GetGanglinieKnoten(id);
                    AddCurve(curves, "WL", Resources.WATER_LEVEL, FOG.Common.Properties.Resources.UNIT_M_NN, rows.Select(r => new KeyValuePair<DateTime, double?>(r.zeitpunkt.Value, r.wasserstand)));
                }
                else if (elementName == "Pipe")
                {
                    // One set of pipe rows gives two curves: flow under suffix "Q" and velocity
                    // under "V". Each curve keeps only the rows where its own quantity has a
                    // value.
                    var rows = reader.GetGanglinieKante(id);
                    AddCurve(curves, "Q", Resources.RUNOFF, FOG.Common.Properties.Resources.UNIT_CBM_S, rows.Select(r => new KeyValuePair<DateTime, double?>(r.zeitpunkt.Value, r.durchfluss)));
                    AddCurve(curves, "V", Resources.VELOCITY, FOG.Common.Properties.Resources.UNIT_M_S, rows.Select(r => new KeyValuePair<DateTime, double?>(r.zeitpunkt.Value, r.geschwindigkeit)));
                }
            }
            finally
            {
                database.Close();
            }

            // The list is empty for an unknown element name, for no rows, or for rows without any
            // value.
            if (curves.Count == 0)
            {
                throw new InvalidOperationException(Resources.NO_DATA_TO_SHOW_CURVE);
            }

            var graphCreator = new GraphCreator(m_structure);
            foreach (Curve curve in curves)
            {
                // The suffix keeps the graphs of the quantities of one element and result apart.
                string graphName = "TS_" + id + "_" + result.Name + "_" + curve.Suffix;
                // Every non-word character becomes an underscore, so id "P-12.3" with suffix "Q"
                // gives table "TS_P_12_3_Q". The table name leaves out the result name, so showing
                // the same element and quantity from another result replaces this scratch table.
                ITable table = CreateTimeSeriesTable(curve.Values, Regex.Replace("TS_" + id + "_" + curve.Suffix, @"\W", "_"));
                graphCreator.CreateTimeSeriesGraph(table, graphName, curve.Quantity + " " + id + " - " + result.Name,
                                                   "Time", "Value", curve.Quantity + " [" + curve.Unit + "]");
            }
        }

        /// <summary>
        /// A quantity without any value in the curve gives no graph.
        /// </summary>
        private static void AddCurve(List<Curve> curves, string suffix, string quantity, string unit, IEnumerable<KeyValuePair<DateTime, double?>> values)
        {
            // Drops the pairs without a value: (t1, 2.0), (t2, null), (t3, 2.5) give a list of the
            // two pairs at t1 and t3.
            List<KeyValuePair<DateTime, double>> known = values.Where(v => v.Value.HasValue)
                                                               .Select(v => new KeyValuePair<DateTime, double>(v.Key, v.Value.Value)).ToList();
            if (known.Count > 0)
            {
                curves.Add(new Curve { Suffix = suffix, Quantity = quantity, Unit = unit, Values = known });
            }
        }

        /// <summary>
        /// The curve in a table of the scratch workspace, replacing an earlier one of the same name.
        /// </summary>
        private static ITable CreateTimeSeriesTable(IList<KeyValuePair<DateTime, double>> values, string tableName)
        {
            // The old table of the same name is deleted first, so that CreateTable does not meet
            // an existing table.
            var scratch = GdbUtils.DefaultScratchWorkspace;
            GdbUtils.DeleteTableInWorkspaceIfExists(scratch, tableName);
            ITable table = GdbUtils.CreateTable(scratch, tableName, new[]
            {
                GdbUtils.CreateField("OBJECTID", "OBJECTID", esriFieldType.esriFieldTypeOID, 4, null, false),
                GdbUtils.CreateField("Time", "Time", esriFieldType.esriFieldTypeDate, 8, null, true),
                GdbUtils.CreateField("Value", "Value", esriFieldType.esriFieldTypeDouble, 8, null, true)
            });

            // The field indexes are looked up once and then used for every inserted row.
            int timeFieldIndex = table.Fields.FindField("Time");
            int valueFieldIndex = table.Fields.FindField("Value");
            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(table))
            {
                // One row buffer serves all rows; each pass overwrites both fields before
                // InsertRow, and the cursor is disposed after the last insert.
                IRowBuffer rowBuffer = GdbUtils.CreateRowBuffer(table);
                foreach (KeyValuePair<DateTime, double> value in values)
                {
                    GdbUtils.SetRowValue(rowBuffer, timeFieldIndex, value.Key);
                    GdbUtils.SetRowValue(rowBuffer, valueFieldIndex, value.Value);
                    cursor.InsertRow(rowBuffer);
                }
            }
            return table;
        }

        /// <summary>
        /// The data of one graph: the suffix used in the graph and table names, the quantity label,
        /// its unit, and only the non-null values.
        /// </summary>
        private sealed class Curve
        {
            public string Suffix;
            public string Quantity;
            public string Unit;
            public IList<KeyValuePair<DateTime, double>> Values;
        }
    }
}
