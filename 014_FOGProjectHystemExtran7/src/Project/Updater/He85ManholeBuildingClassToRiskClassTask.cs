/*
 * Replaces the per-manhole building class and allowed-frequency columns with named risk classes,
 * and runs only when the stored version is unknown or below 93. GetNecessaryRiskClasses walks the
 * Schacht table with an update cursor. For each row it derives a class name, writes that name into
 * the Risikoklasse field, and records each distinct name together with its two allowed
 * frequencies. After the walk it drops the three old columns. CreateRiskClassesInDatabase then
 * inserts one Risikoklasse row for each recorded name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.ProjectManagement.Update;
using FOG.Project.ProjectManagement.Update.Subtasks;
using Evdania.Extran.Data.DataObjects;
using CommonResources = FOG.Common.Properties.Resources;

namespace FOG.Project.HystemExtran7.Project.Updater
{
    internal class He85ManholeBuildingClassToRiskClassTask : ProjectUpdateSubTask
    {
        public override string TaskName
        {
            get { return Resources.CREATE_RISK_CLASSES; }
        }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            if (workspaceName.DatabaseVersionBeforeUpdate.HasValue)
            {
                // A null version counts as an old database; a known version of 93 or more skips
                // the task.
                if (workspaceName.DatabaseVersionBeforeUpdate.Value >= 93)
                    return;
            }

            IDictionary<string, IDataset> existingDatasets = CollectExistingDatasetNames(workspaceName.Workspace);

            Dictionary<string, Risikoklasse> riskClasses = GetNecessaryRiskClasses(existingDatasets);

            // Nothing is inserted when no manhole had a usable building class.
            CreateRiskClassesInDatabase(riskClasses, existingDatasets);
        }

        private void CreateRiskClassesInDatabase(Dictionary<string, Risikoklasse> riskClasses, IDictionary<string, IDataset> existingDatasets)
        {
            if (!riskClasses.Any())
                return;

            string risikoklasseTableName = "Risikoklasse";
            if (!existingDatasets.TryGetValue(risikoklasseTableName, out IDataset dataset))
                throw new FogValidationException(string.Format(CommonResources.CAN_T_FIND_DATASET_TEMPLATE, risikoklasseTableName));
            ITable table = (ITable) dataset;

            // The buffer is reused; all three fields are assigned on each pass before the insert.
            IRowBuffer newRisikoklasseRow = GdbUtils.CreateRowBuffer(table);

            int indexName = table.FindField("Name");
            int indexAllowedOverflowFrequency = table.FindField("Zulaessige_Ueberstauhaeufigkeit");
            int indexAllowedFloodingFrequency = table.FindField("Zulaessige_Ueberflutungshaeufigkeit");

            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(table, true))
            {
                foreach (KeyValuePair<string, Risikoklasse> pair in riskClasses)
                {
                    newRisikoklasseRow.Value[indexName] = pair.Key;
                    newRisikoklasseRow.Value[indexAllowedOverflowFrequency] = pair.Value.AllowedOverflowFrequency;
                    newRisikoklasseRow.Value[indexAllowedFloodingFrequency] = pair.Value.AllowedFloodingFrequency;
                    cursor.InsertRow(newRisikoklasseRow);
                }
            }
        }

        /// <summary>
        /// Returns distinct class names with their frequencies and, as a side effect, stamps each
        /// classified manhole with its class name and drops the old columns.
        /// </summary>
        private Dictionary<string, Risikoklasse> GetNecessaryRiskClasses(IDictionary<string, IDataset> existingDatasets)
        {
            string schachtTableName = "Schacht";
            if (!existingDatasets.TryGetValue(schachtTableName, out IDataset dataset)) throw new FogValidationException(string.Format(CommonResources.CAN_T_FIND_DATASET_TEMPLATE, schachtTableName));
            ITable table = (ITable) dataset;

            int indexBebauungsklasse = table.FindField("Bebauungsklasse");
            int indexZulUeberstauHaeufigkeit = table.FindField("Zul_Ueberstau_Haeufigkeit");
            int indexZulUeberflutungsHaeufigkeit = table.FindField("Zul_Ueberflutung_Haeufigkeit");
            int indexRisikoklasse = table.FindField("Risikoklasse");

            var riskClasses = new Dictionary<string, Risikoklasse>();

            // Without a Bebauungsklasse column, no row is touched and no column is dropped.
            if (indexBebauungsklasse < 0) return riskClasses;

            using (FOGCursor searchCursor = FOGCursor.MakeUpdateCursor(table, null))
            {
                foreach (IRow row in searchCursor.Rows)
                {
                    short? bebauungsklasseInt = (short?)GdbUtils.GetRowValue(row, indexBebauungsklasse);
                    // Rows with no class or with BKL_NONE keep their current Risikoklasse value
                    // and add no class.
                    if (!bebauungsklasseInt.HasValue || bebauungsklasseInt.Value == (int)EBebauungsklasse.BKL_NONE)
                        continue;

                    string riskClass;
                    double? ZUSH = null;
                    double? ZUFH = null;

                    // A manual class takes its name from the row's own frequencies with three
                    // decimals and the current culture's separator, with null read as 0. For
                    // example, 0.2 and 0.1 give "ZUSH0.200_ZUFH0.100" (or "ZUSH0,200_ZUFH0,100"
                    // under a German locale), so manholes with equal values share one class.
                    switch (bebauungsklasseInt)
                    {
                        case (short)EBebauungsklasse.BKL_MANUELL:
                            ZUSH = (double?)GdbUtils.GetRowValue(row, indexZulUeberstauHaeufigkeit);
                            ZUFH = (double?)GdbUtils.GetRowValue(row, indexZulUeberflutungsHaeufigkeit);
                            riskClass = string.Format("ZUSH{0:F3}_ZUFH{1:F3}", ZUSH.GetValueOrDefault(), ZUFH.GetValueOrDefault());
                            break;

                        case (short)EBebauungsklasse.BKL_LLAND:
                            // Each standard class maps to one fixed name, so all manholes of that
                            // class share a single risk class.
                            riskClass = "ländliche Gebiete gemäß BFR Abwasser gemäß DWA-A 118 (2006) und DIN EN 752 (2008)  (vgl. Bebauungsklassen bis HE 8.4)";
                            break;

                        case (short)EBebauungsklasse.BKL_WOHN:
                            riskClass = "Wohngebiete gemäß BFR Abwasser gemäß DWA-A 118 (2006) und DIN EN 752 (2008)  (vgl. Bebauungsklassen bis HE 8.4)";
                            break;

                        case (short)EBebauungsklasse.BKL_KERN:
                            riskClass = "Stadtzentren, Industrie- und Gewerbegebiete gemäß DWA-A 118 (2006) und DIN EN 752 (2008)  (vgl. Bebauungsklassen bis HE 8.4)";
                            break;

                        case (short)EBebauungsklasse.BKL_TUNNEL:
                            riskClass = "Unterirdische Verkehrsanlagen, Unterführungengemäß DWA-A 118 (2006) und DIN EN 752 (2008)  (vgl. Bebauungsklassen bis HE 8.4)";
                            break;

                        // Any other value leaves the row unchanged and adds no class.
                        default: continue;
                    }

                    // The first row that produces a name fixes that class's frequencies. Two
                    // manual rows that differ only past the third decimal share a class with the
                    // first row's values.
                    if (!riskClasses.ContainsKey(riskClass))
                    {
                        // Standard classes above BKL_MANUELL up to BKL_TUNNEL take their
                        // frequencies from the SchachtLangzeitExt lookup instead of the row.
                        // Manual classes keep the values read from the row.
                        if (Enum.TryParse(bebauungsklasseInt.ToString(), out EBebauungsklasse bebKlasse) && bebKlasse > EBebauungsklasse.BKL_MANUELL && bebKlasse <= EBebauungsklasse.BKL_TUNNEL)
                        {
                            ZUSH = SchachtLangzeitExt.GetAHA_ZulUeberstauhaeufigkeit(bebKlasse, 0d);
                            ZUFH = SchachtLangzeitExt.GetAHA_ZulUeberflutungshaeufigkeit(bebKlasse, 0d);
                        }

                        riskClasses.Add(riskClass, new Risikoklasse() { AllowedOverflowFrequency = ZUSH, AllowedFloodingFrequency = ZUFH });
                    }

                    // Every classified row gets the name, including rows whose class is already
                    // recorded.
                    GdbUtils.SetRowValue(row, indexRisikoklasse, riskClass);
                    searchCursor.UpdateCurrent();
                }
            }

            // The columns are dropped after the cursor is closed, so all rows are read first.
            DeleteFieldIfExists(table, "Bebauungsklasse");
            DeleteFieldIfExists(table, "Zul_Ueberstau_Haeufigkeit");
            DeleteFieldIfExists(table, "Zul_Ueberflutung_Haeufigkeit");
            return riskClasses;
        }

        /// <summary>
        /// Does nothing when the field is not found, so it can be called for columns that may
        /// already be gone.
        /// </summary>
        private void DeleteFieldIfExists(ITable table, string fieldName)
        {
            int index = table.Fields.FindField(fieldName);
            if (index < 0) return;
            table.DeleteField(table.Fields.Field[index]);
        }

        /// <summary>
        /// Holds the two allowed frequencies of one class; the class name is the dictionary key.
        /// </summary>
        private class Risikoklasse
        {
            public double? AllowedOverflowFrequency { get; set; }
            public double? AllowedFloodingFrequency { get; set; }
        }
    }
}
