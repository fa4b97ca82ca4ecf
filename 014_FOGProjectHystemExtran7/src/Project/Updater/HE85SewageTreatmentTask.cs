/*
 * Converts the sedimentation settings of an older project database into sewage-treatment records,
 * and runs only when the stored version is unknown or below 85. DoPerform first gathers the names
 * of basins flagged in two tables, then reads the sedimentation level of each pollutant. It then
 * marks the matching manholes as treated and inserts one treatment row for every basin and
 * pollutant pair. Each reader drops its sedimentation column once it has finished reading it, so
 * the steps run only in this order. If no basin is flagged, the run stops before the pollutant
 * table is read or changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Subtasks;
using CommonResources = FOG.Common.Properties.Resources;

namespace FOG.Project.HystemExtran7.Project.Updater
{
    internal class HE85SewageTreatmentTask : ProjectUpdateSubTask
    {
        public override string TaskName
        {
            get { return Resources.CONVERT_SEDIMENTATION_TO_SEWAGE_TREATMENT; }
        }

        /// <summary>
        /// Maps an integer sedimentation level to the fraction written as the treatment expression;
        /// for example, level 2 gives "0.25". Levels 0, 4 or any other value outside 1 to 3 give an
        /// empty expression.
        /// </summary>
        private readonly Dictionary<int, double> _sedimentationRate = new Dictionary<int, double>
        {
            {1, 0.1},
            {2, 0.25},
            {3, 0.6}
        };

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            // A null version counts as an old database, so the conversion runs; a known version of
            // 85 or more skips the whole task.
            if (workspaceName.DatabaseVersionBeforeUpdate.HasValue)
            {
                if (workspaceName.DatabaseVersionBeforeUpdate.Value >= 85)
                    return;
            }

            IDictionary<string, IDataset> existingDatasets = CollectExistingDatasetNames(workspaceName.Workspace);

            HashSet<string> basinsWithSedimentation = GetBasinIdsWithSedimentation("Speicherschacht", existingDatasets);
            HashSet<string> retentionSoilWithSedimentation = GetBasinIdsWithSedimentation("Versickerungselement", existingDatasets);
            // Merging the two sets means a name flagged in both tables yields one treatment per
            // pollutant, not two.
            basinsWithSedimentation.UnionWith(retentionSoilWithSedimentation);
            if (!basinsWithSedimentation.Any())
                return;

            // By this point the set of flagged basins is known to be non-empty, which the manhole
            // filter below relies on.
            Dictionary<string, int> sedimentationByPollutant = GetSedimentationByPollutant(existingDatasets);

            UpdateManholes(existingDatasets, basinsWithSedimentation);
            MakeSewageTreatments(existingDatasets, basinsWithSedimentation, sedimentationByPollutant);
        }

        /// <summary>
        /// Writes the cross product of basins and pollutants; for example, 2 basins and 3
        /// pollutants insert 6 rows.
        /// </summary>
        private void MakeSewageTreatments(IDictionary<string, IDataset> existingDatasets, HashSet<string> basinsWithSedimentation, Dictionary<string, int> sedimentationByPollutant)
        {
            string abwasserbehandlungTableName = "Abwasserbehandlung";
            if (!existingDatasets.TryGetValue(abwasserbehandlungTableName, out IDataset dataset)) throw new FogValidationException(string.Format(CommonResources.CAN_T_FIND_DATASET_TEMPLATE, abwasserbehandlungTableName));
            ITable table = (ITable) dataset;

            int indexStoff = table.FindField("Stoff");
            int indexKnoten = table.FindField("Knoten");
            int indexTyp = table.FindField("Typ");
            int indexAusdruck = table.FindField("Ausdruck");

            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(table, true))
            {
                // One buffer is reused for every insert, and all four fields are set on each pass,
                // so no value carries over from the previous row.
                IRowBuffer newSewageTreatmentRow = table.CreateRowBuffer();
                foreach (string basinId in basinsWithSedimentation)
                {
                    foreach (string pollutantId in sedimentationByPollutant.Keys)
                    {
                        int sedimentationValue = sedimentationByPollutant[pollutantId];
                        GdbUtils.SetRowValue(newSewageTreatmentRow, indexStoff, pollutantId);
                        GdbUtils.SetRowValue(newSewageTreatmentRow, indexKnoten, basinId);
                        GdbUtils.SetRowValue(newSewageTreatmentRow, indexTyp, 1);
                        string expression = string.Empty;
                        // The invariant culture keeps a dot as the decimal separator, so 0.6 is
                        // stored as "0.6" whatever the machine locale.
                        if (_sedimentationRate.ContainsKey(sedimentationValue))
                            expression = Convert.ToString(_sedimentationRate[sedimentationValue], CultureInfo.InvariantCulture);
                        GdbUtils.SetRowValue(newSewageTreatmentRow, indexAusdruck, expression);
                        cursor.InsertRow(newSewageTreatmentRow);
                    }
                }
            }
        }

        /// <summary>
        /// Sets Behandlung to true on each Schacht row whose Name is one of the flagged basins;
        /// rows not in the set keep their value.
        /// </summary>
        private void UpdateManholes(IDictionary<string, IDataset> existingDatasets, HashSet<string> basinsWithSedimentation)
        {
            string schachtTableName = "Schacht";
            if (!existingDatasets.TryGetValue(schachtTableName, out IDataset dataset))
                throw new FogValidationException(string.Format(CommonResources.CAN_T_FIND_DATASET_TEMPLATE, schachtTableName));
            ITable table = (ITable) dataset;
            int indexBehand = table.FindField("Behandlung");

            string queryWhereClause = FogQueryConstructor.IdFieldInList("Name", basinsWithSedimentation);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, queryWhereClause);

            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(table, queryFilter))
            {
                foreach (IRow row in cursor.Rows)
                {
                    GdbUtils.SetRowValue(row, indexBehand, true);
                    cursor.UpdateCurrent();
                }
            }
        }

        /// <summary>
        /// Returns the names of rows whose Absetzwirkung reads as true, then drops that column from
        /// the table. If the column is already gone, it returns an empty set and changes nothing,
        /// so a second run finds no basins.
        /// </summary>
        private HashSet<string> GetBasinIdsWithSedimentation(string tableName, IDictionary<string, IDataset> existingDatasets)
        {
            if (!existingDatasets.TryGetValue(tableName, out IDataset dataset))
                throw new FogValidationException(string.Format(CommonResources.CAN_T_FIND_DATASET_TEMPLATE, tableName));
            ITable table = (ITable) dataset;

            int indexName = table.FindField("Name");
            int indexAbsetzwirkung = table.FindField("Absetzwirkung");

            var result = new HashSet<string>();

            if (indexAbsetzwirkung < 0)
                return result;

            using (FOGCursor searchCursor = FOGCursor.MakeSearchCursor(table, null, true))
            {
                foreach (IRow row in searchCursor.Rows)
                {
                    // A null or non-true value counts as not flagged.
                    if (FogValuesConverter.ToNullableBoolean(GdbUtils.GetRowValue(row, indexAbsetzwirkung)).GetValueOrDefault(false))
                    {
                        string name = (string)GdbUtils.GetRowValue(row, indexName);
                        result.Add(name);
                    }
                }
            }

            // The column is dropped only after the using block has closed the cursor, so every row
            // is read before the field goes away.
            table.DeleteField(table.Fields.Field[indexAbsetzwirkung]);

            return result;
        }

        /// <summary>
        /// Maps each pollutant name to its integer sedimentation level, then drops the level
        /// column. A null level becomes 0, which matches no rate and so gives an empty expression;
        /// if a name repeats, the last row read wins.
        /// </summary>
        private Dictionary<string, int> GetSedimentationByPollutant(IDictionary<string, IDataset> existingDatasets)
        {
            string stoffgroesseTableName = "Stoffgroesse";
            if (!existingDatasets.TryGetValue(stoffgroesseTableName, out IDataset dataset))
                throw new FogValidationException(string.Format(CommonResources.CAN_T_FIND_DATASET_TEMPLATE, stoffgroesseTableName));
            ITable table = (ITable) dataset;

            var result = new Dictionary<string, int>();
            int indexName = table.FindField("Name");
            int indexAbsetzwirkung = table.FindField("Absetzwirkung");

            using (FOGCursor searchCursor = FOGCursor.MakeSearchCursor(table, null, true))
            {
                foreach (IRow row in searchCursor.Rows)
                {
                    string name = (string)GdbUtils.GetRowValue(row, indexName);
                    int absetzwirkung = FogValuesConverter.ToNullableInteger(GdbUtils.GetRowValue(row, indexAbsetzwirkung)).GetValueOrDefault(0);
                    result[name] = absetzwirkung;
                }
            }
            table.DeleteField(table.Fields.Field[indexAbsetzwirkung]);

            return result;
        }
    }
}
