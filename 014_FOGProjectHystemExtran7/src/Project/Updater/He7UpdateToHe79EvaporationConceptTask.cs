/*
 * Migrates a project database to a new evaporation layout. Rates stored per row in the Extran
 * parameter table become new rows in the evaporation table. Existing evaporation rows flagged for
 * diurnal or annual variation each get a new time pattern with tabular factor curves. DoPerform
 * finds the four tables and stores them and the Name column indexes in fields, then calls the
 * private steps in a fixed order, each step passing its dictionary on to the next. Names link the
 * steps: parameter set name to new evaporation name, and evaporation name to new time pattern
 * name. FindNewUniqueName picks every new name so that it never repeats a name already in the
 * target table.
 */
namespace FOG.Project.HystemExtran7.Project.Updater
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common;
    using Common.ArcGisSystem;
    using Common.Controls;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using FOG.Project.ProjectManagement.Update;
    using FOG.Project.ProjectManagement.Update.Subtasks;
    using GdbUtils = Common.GdbUtils;
    /// <summary>
    /// The project update framework runs this subtask through DoPerform. The fields are set there
    /// and read by the private steps, so those steps only work after DoPerform's lookups have
    /// succeeded.
    /// </summary>
    internal class He7UpdateToHe79EvaporationConceptTask : ProjectUpdateSubTask
    {
        /// <summary>
        /// Parameter set table, found under either spelling of its name; its Name column links each
        /// set to the evaporation created for it.
        /// </summary>
        private ITable m_extranParameterTable;
        /// <summary>
        /// Evaporation table: receives the new constant rows, and its periodic rows are read and
        /// then updated with time pattern names.
        /// </summary>
        private  ITable m_evaporationTable;
        private ITable m_timePatternTable;
        /// <summary>
        /// Held as a feature class because each tabular pattern row stores its factors as a
        /// multipoint shape.
        /// </summary>
        private IFeatureClass m_timePatternTabularDataTable;
        /// <summary>
        /// Set once in DoPerform and reused by the search and update loops over the parameter set
        /// table.
        /// </summary>
        private int m_extranNameFieldIndex;
        /// <summary>
        /// Set once in DoPerform and reused when periodic evaporation rows are read and updated.
        /// </summary>
        private int m_evaporationNameFieldIndex;
        /// <summary>
        /// Bit flags: DiurnalAndAnnualVariation is DiurnalVariation | AnnualVariation (1 | 2 = 3),
        /// so the code tests single bits with masks rather than comparing for equality.
        /// </summary>
        [Flags]
        private enum VariationFlags
        {
            None = 0,
            DiurnalVariation = 1,
            AnnualVariation = 2,
            DiurnalAndAnnualVariation = 3,
           
        };

        /// <inheritdoc />
        public override string TaskName => Properties.Resources.UPDATE_TO_HE79_EVAPORATION_CONCEPT;

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            // Runs when the version before the update is unknown or below 35; databases at 35 or
            // later are left unchanged.
            if (workspaceName.DatabaseVersionBeforeUpdate.HasValue == true && workspaceName.DatabaseVersionBeforeUpdate.Value >= 35)
            {
                return;
            }

            var datasetsByName = CollectExistingDatasetNames(workspaceName.Workspace);

            const string extranParameterTableOldName = "Extranparametersatz";
            const string extranParameterTableNewName = "ExtranParametersatz";
            const string evaporationTableName = "Verdunstung";
            const string timePatternTableName = "Zeitmuster";
            const string timePatternTabularDataTableName = "ZeitmusterTabellarischeDaten";

            // The old spelling is tried first and the new one second; if both are missing, the
            // error message names only the old spelling.
            if (datasetsByName.TryGetValue(extranParameterTableOldName, out IDataset extranParameterDataset) == false
                && datasetsByName.TryGetValue(extranParameterTableNewName, out extranParameterDataset) == false)
            {
                throw new FogValidationException(
                    string.Format(Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, extranParameterTableOldName));
            }
            if (datasetsByName.TryGetValue(evaporationTableName, out IDataset evaporationDataset) == false)
            {
                throw new FogValidationException(
                    string.Format(Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, evaporationTableName));
            }
            if (datasetsByName.TryGetValue(timePatternTableName, out IDataset timePatternDataset) == false)
            {
                throw new FogValidationException(
                    string.Format(Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, timePatternTableName));
            }
            if (datasetsByName.TryGetValue(timePatternTabularDataTableName, out IDataset timePatternTabularDataDataset) == false)
            {
                throw new FogValidationException(
                    string.Format(Common.Properties.Resources.CAN_T_FIND_DATASET_TEMPLATE, timePatternTabularDataTableName));
            }

            // These casts throw InvalidCastException if a dataset is not of the expected kind; the
            // tabular data dataset must be a feature class.
            this.m_extranParameterTable = (ITable) extranParameterDataset;
            this.m_evaporationTable = (ITable) evaporationDataset;
            this.m_timePatternTable = (ITable) timePatternDataset;
            this.m_timePatternTabularDataTable = (IFeatureClass) timePatternTabularDataDataset;
            const string nameFieldName = "Name";
            // The index is kept in a field because several steps read names through it without
            // looking the column up again.
            this.m_extranNameFieldIndex = this.m_extranParameterTable.FindField(nameFieldName);
            if (this.m_extranNameFieldIndex < 0)
            {
                throw new FogValidationException(
                    string.Format(
                        Common.Properties.Resources.CANT_FIND_FIELD,
                        nameFieldName,
                        this.m_extranParameterTable.DatasetName()));
            }

            this.m_evaporationNameFieldIndex = this.m_evaporationTable.FindField(nameFieldName);
            if (this.m_evaporationNameFieldIndex < 0)
            {
                throw new FogValidationException(
                    string.Format(
                        Common.Properties.Resources.CANT_FIND_FIELD,
                        nameFieldName,
                        this.m_evaporationTable.DatasetName()));
            }

            // retrieve old extran parameters from extran parameter sets
            var he78ExtranEvaporationRates = GetEvaporationRateFromExtranParameterSet();

            // create constant (long term) evaporation for he78 evaporations
            var evaporationNames = CreateConstantEvaporation(he78ExtranEvaporationRates);

            // assign for each extran parameter set to a corresponding evaporation
            AssignEvaporationsToExtraParameterSets(evaporationNames);

            // he7 periodic (diurnal, seasonal, diurnal+seasonal) evaporation rates
            var periodicEvaporations = GetPeriodicEvaporations();

            // create BRD for time patterns for diurnal and seasonal evaporation rates
            var timePatternNames = CreateTimePatternBRD(periodicEvaporations);

            // assign for each new evaporation its BRD
            AssignTimePatternsToEvaporations(timePatternNames);
        }

        /// <summary>
        /// Returns a map from parameter set name to daily rate for each set with a positive
        /// Verdunstungsrate. If that column no longer exists, it returns an empty map, and the
        /// insert and assignment steps that follow then do nothing.
        /// </summary>
        private Dictionary<string, double> GetEvaporationRateFromExtranParameterSet()
        {
            var result = new Dictionary<string, double>();
            const string parameterName = "Verdunstungsrate";
            var schemaIndex = this.m_extranParameterTable.FindField(parameterName);
            if (schemaIndex < 0)
            {
                return result;
            }

            var wheresNotNull = $"{parameterName} IS NOT NULL";
            var wheresGtZero = $"{parameterName} > 0";
            // Null and zero rates are filtered out in the query, so such sets get no evaporation
            // row.
            var filter = FogQueryConstructor.And(wheresNotNull, wheresGtZero);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, filter);
            using var cursor = FOGCursor.MakeSearchCursor(this.m_extranParameterTable, queryFilter, true);
            foreach (var row in cursor.Rows)
            {
                // Rows without a name are skipped because the name is the only link to the set
                // during assignment.
                var name = (string) row.get_Value(this.m_extranNameFieldIndex);
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }

                var evaporation = FogValuesConverter.ToNullableDouble(GdbUtils.GetRowValue(row, schemaIndex));
                // The first row seen for a name wins, and later rows with the same name are
                // ignored; a value that converts to null is stored as 0.
                if (result.ContainsKey(name) == false)
                {
                    result.Add(name, evaporation.GetValueOrDefault());
                }
            }

            return result;
        }

        /// <summary>
        /// Inserts one evaporation row per entry and returns a map from parameter set name to
        /// inserted evaporation name. The two names differ only when the set's name was already
        /// taken in the evaporation table.
        /// </summary>
        private Dictionary<string, string> CreateConstantEvaporation(Dictionary<string, double> he78ExtranEvaporationRates)
        {
            var result = new Dictionary<string, string>();
            const string nameFieldName = "Name";
            var nameSchemaIndex = this.m_evaporationTable.FindField(nameFieldName);
            if (nameSchemaIndex < 0)
            {
                throw new FogValidationException(
                    string.Format(
                        Common.Properties.Resources.CANT_FIND_FIELD,
                        nameFieldName,
                        this.m_evaporationTable.DatasetName()));
            }

            // Names already in the table seed the set. FindNewUniqueName adds each name it picks,
            // so new rows clash neither with old rows nor with each other.
            var existingNames = GetExistingNames(this.m_evaporationTable, nameSchemaIndex, null);

            const string evaporationFieldName = "Verdunstungshoehe";
            var evaporationSchemaIndex = this.m_evaporationTable.FindField(evaporationFieldName);
            if (evaporationSchemaIndex < 0)
            {
                throw new FogValidationException(
                    string.Format(
                        Common.Properties.Resources.CANT_FIND_FIELD,
                        evaporationFieldName,
                        this.m_evaporationTable.DatasetName()));
            }
            const string interceptionFieldName = "VerdunstungBeiRegen";
            var interceptionSchemaIndex = this.m_evaporationTable.FindField(interceptionFieldName);
            if (interceptionSchemaIndex < 0)
            {
                throw new FogValidationException(
                    string.Format(
                        Common.Properties.Resources.CANT_FIND_FIELD,
                        interceptionFieldName,
                        this.m_evaporationTable.DatasetName()));
            }

            using (var cursor = FOGCursor.MakeInsertCursor(this.m_evaporationTable, true))
            {
                // One row buffer is reused; all three fields are set again before each InsertRow,
                // so no value carries over from the previous entry.
                var newRow = this.m_evaporationTable.CreateRowBuffer();
                foreach (var namedRate in he78ExtranEvaporationRates)
                {
                    var newName = this.FindNewUniqueName(existingNames, namedRate.Key);
                    result.Add(namedRate.Key, newName);
                    // convert mm/day to mm/year
                    var newEvaporationRate = namedRate.Value * 365.25;
                    GdbUtils.SetRowValue(newRow, nameSchemaIndex, newName);
                    GdbUtils.SetRowValue(newRow, evaporationSchemaIndex, newEvaporationRate);
                    // Every row created here gets the interception flag switched off.
                    GdbUtils.SetRowValue(newRow, interceptionSchemaIndex, false);
                    cursor.InsertRow(newRow);
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the new evaporation name into the Verdunstung column of each parameter set whose
        /// name is a key from CreateConstantEvaporation. Sets without a positive rate are not keys,
        /// so they keep their current value.
        /// </summary>
        private void AssignEvaporationsToExtraParameterSets(Dictionary<string, string> evaporationNames)
        {
            const string evaporationFieldName = "Verdunstung";
            var evaporationSchemaIndex = this.m_extranParameterTable.FindField(evaporationFieldName);
            if (evaporationSchemaIndex < 0)
            {
                throw new FogValidationException(
                    string.Format(
                        Common.Properties.Resources.CANT_FIND_FIELD,
                        evaporationFieldName,
                        this.m_extranParameterTable.DatasetName()));
            }

            // A null filter visits every parameter set; rows are written back only when their name
            // matches.
            using (var cursor = FOGCursor.MakeUpdateCursor(this.m_extranParameterTable, null))
            {
                foreach (var row in cursor.Rows)
                {
                    var name = (string) row.get_Value(this.m_extranNameFieldIndex);
                    if (evaporationNames.ContainsKey(name) == false)
                    {
                        continue;
                    }

                    GdbUtils.SetRowValue(row, evaporationSchemaIndex, evaporationNames[name]);
                    cursor.UpdateCurrent();
                }
            }
        }

        /// <summary>
        /// Writes the new time pattern name into the Zeitmuster column of each evaporation row
        /// whose name is a key from CreateTimePatternBRD. Those keys are the periodic rows found by
        /// GetPeriodicEvaporations, so every other row keeps its value.
        /// </summary>
        private void AssignTimePatternsToEvaporations(Dictionary<string, string> timePatternNames)
        {
            const string timePatternFieldName = "Zeitmuster";
            var timePatternSchemaIndex = this.m_evaporationTable.FindField(timePatternFieldName);
            if (timePatternSchemaIndex < 0)
            {
                throw new FogValidationException(
                    string.Format(
                        Common.Properties.Resources.CANT_FIND_FIELD,
                        timePatternFieldName,
                        this.m_evaporationTable.DatasetName()));
            }

            using (var cursor = FOGCursor.MakeUpdateCursor(this.m_evaporationTable, null))
            {
                foreach (var row in cursor.Rows)
                {
                    var name = (string) row.get_Value(this.m_evaporationNameFieldIndex);
                    if (timePatternNames.ContainsKey(name) == false)
                    {
                        continue;
                    }

                    GdbUtils.SetRowValue(row, timePatternSchemaIndex, timePatternNames[name]);
                    cursor.UpdateCurrent();
                }
            }
        }

        /// <summary>
        /// Works in two phases. First it inserts one named time pattern row per periodic
        /// evaporation and records evaporation name to pattern name. Then it inserts four tabular
        /// feature rows per pattern, linked to it by that name. For example, 3 periodic
        /// evaporations yield 3 pattern rows and 12 tabular rows.
        /// </summary>
        private Dictionary<string, string> CreateTimePatternBRD(Dictionary<string, VariationFlags> periodicEvaporationNames)
        {
            var result = new Dictionary<string, string>();
            const string nameFieldName = "Name";
            var nameSchemaIndex = this.m_timePatternTable.FindField(nameFieldName);
            if (nameSchemaIndex < 0)
            {
                throw new FogValidationException(
                    string.Format(
                        Common.Properties.Resources.CANT_FIND_FIELD,
                        nameFieldName,
                        this.m_timePatternTable.DatasetName()));
            }
            // Seeding with the names already in the table keeps new pattern names distinct from
            // old ones.
            var existingNames = GetExistingNames(this.m_timePatternTable, nameSchemaIndex, null);

            using (var cursor = FOGCursor.MakeInsertCursor(this.m_timePatternTable, true))
            {
                var newRow = this.m_timePatternTable.CreateRowBuffer();
                foreach (var evaporationName in periodicEvaporationNames)
                {
                    // The desired pattern name is the evaporation's own name; a suffix is added
                    // only when that name is taken.
                    var newName = this.FindNewUniqueName(existingNames, evaporationName.Key);
                    GdbUtils.SetRowValue(newRow, nameSchemaIndex, newName);
                    cursor.InsertRow(newRow);
                    result.Add(evaporationName.Key, newName);
                }
            }

            // insert new tabular time pattern features
            var timePatternNameSchemaIndex = this.m_timePatternTabularDataTable.FindField(nameFieldName);
            if (timePatternNameSchemaIndex < 0)
            {
                throw new FogValidationException(
                    string.Format(
                        Common.Properties.Resources.CANT_FIND_FIELD,
                        nameFieldName,
                        this.m_timePatternTabularDataTable.DatasetName()));
            }

            const string patternTypeFieldName = "Typ";

            var patternTypeSchemaIndex = this.m_timePatternTabularDataTable.FindField(patternTypeFieldName);
            if (patternTypeSchemaIndex < 0)
            {
                throw new FogValidationException(
                    string.Format(
                        Common.Properties.Resources.CANT_FIND_FIELD,
                        patternTypeFieldName,
                        this.m_timePatternTabularDataTable.DatasetName()));
            }

            const string activeFieldName = "Aktiviert";
            var activeSchemaIndex = this.m_timePatternTabularDataTable.FindField(activeFieldName);
            if (activeSchemaIndex < 0)
            {
                throw new FogValidationException(
                    string.Format(
                        Common.Properties.Resources.CANT_FIND_FIELD,
                        activeFieldName,
                        this.m_timePatternTabularDataTable.DatasetName()));
            }

            // Every point is built with the feature class's own spatial reference.
            var spatialReference = ((IGeoDataset) this.m_timePatternTabularDataTable).SpatialReference;
            // 24 values, placed at x = 0 to 23 by offset 0; used only for rows with the diurnal
            // flag.
            var diurnalFactors = new double[]
            {
                0.25f, 0.25f, 0.25f, 0.25f, 0.30f, 0.40f, 0.55f, 0.65f,
                0.75f, 1.0f, 1.5f, 1.8f, 1.95f, 2.0f, 2.0f, 1.95f,
                1.8f, 1.60f, 1.30f, 1.05f, 0.85f, 0.70f, 0.50f, 0.35f
            };
            // 12 values, placed at x = 1 to 12 by offset 1; used only for rows with the annual
            // flag.
            var annualFactors = new[]
            {
                0.266, 0.42, 0.806, 1.174, 1.567, 1.717, 1.777, 1.572,
                1.18, 0.813, 0.446, 0.261
            };
            // Curves of 1.0 with 24, 12 and 7 entries, used for the rows that are written
            // inactive.
            var constantDiurnalFactors = Enumerable.Repeat(1.0, 24).ToArray();
            var constantAnnualFactors = Enumerable.Repeat(1.0, 12).ToArray();
            var constantWeeklyFactors = Enumerable.Repeat(1.0, 7).ToArray();
            using (var cursor = FOGCursor.MakeInsertCursor(this.m_timePatternTabularDataTable, true))
            {
                // One feature buffer is reused; name, type, active flag and shape are all reset
                // before each InsertFeature.
                var newRow = this.m_timePatternTabularDataTable.CreateFeatureBuffer();
                foreach (var pair in periodicEvaporationNames)
                {
                    var newName = result[pair.Key];
                    // Masking means an entry of 3 (both flags) makes both values true, while None
                    // (0) makes both false.
                    var hasDiurnalChange = (pair.Value & VariationFlags.DiurnalVariation) == VariationFlags.DiurnalVariation;
                    var hasSeasonalChange = (pair.Value & VariationFlags.AnnualVariation) == VariationFlags.AnnualVariation;

                    // add minute, day, hour, month
                    // min
                    GdbUtils.SetRowValue(newRow, timePatternNameSchemaIndex, newName);
                    // The type 1 row is active only with the diurnal flag; its shape uses the 24
                    // diurnal factors or the 24 constant ones, from x = 0.
                    GdbUtils.SetRowValue(newRow, patternTypeSchemaIndex, (short) 1);
                    GdbUtils.SetRowValue(newRow, activeSchemaIndex, hasDiurnalChange);
                    newRow.Shape = this.CreateMultipointGeometry(hasDiurnalChange ? diurnalFactors: constantDiurnalFactors,
                        spatialReference,
                        0);

                    cursor.InsertFeature(newRow);

                    // h
                    GdbUtils.SetRowValue(newRow, timePatternNameSchemaIndex, newName);
                    // The type 2 and type 3 rows are always inactive and carry constant curves of
                    // 24 and 7 points starting at x = 1.
                    GdbUtils.SetRowValue(newRow, patternTypeSchemaIndex, (short) 2);
                    GdbUtils.SetRowValue(newRow, activeSchemaIndex, false);
                    newRow.Shape = this.CreateMultipointGeometry(constantDiurnalFactors, spatialReference, 1);

                    cursor.InsertFeature(newRow);

                    // day
                    GdbUtils.SetRowValue(newRow, timePatternNameSchemaIndex, newName);
                    GdbUtils.SetRowValue(newRow, patternTypeSchemaIndex, (short) 3);
                    GdbUtils.SetRowValue(newRow, activeSchemaIndex, false);
                    newRow.Shape = this.CreateMultipointGeometry(constantWeeklyFactors, spatialReference, 1);

                    cursor.InsertFeature(newRow);

                    // month
                    GdbUtils.SetRowValue(newRow, timePatternNameSchemaIndex, newName);
                    GdbUtils.SetRowValue(newRow, patternTypeSchemaIndex, (short) 4);
                    // The type 4 row mirrors type 1 for the annual flag, using 12 annual or
                    // constant factors.
                    GdbUtils.SetRowValue(newRow, activeSchemaIndex, hasSeasonalChange);
                    newRow.Shape = this.CreateMultipointGeometry(hasSeasonalChange ? annualFactors: constantAnnualFactors, spatialReference, 1);

                    cursor.InsertFeature(newRow);
                }
            }

            return result;
        }

        /// <summary>
        /// Turns each factor into a point at x = index + offset, y = factor. For example, offset 1
        /// with the 7 weekly constants gives points (1, 1.0) through (7, 1.0).
        /// </summary>
        private IGeometry CreateMultipointGeometry(double[] factors, ISpatialReference spatialReference, int offset)
        {
            var points = new List<IPoint>();
            for (var index = 0; index < factors.Length; index++)
            {
                var point = GeometryUtils.CreatePoint(index + offset, factors[index], spatialReference);
                points.Add(point);
            }

            return GeometryUtils.CreateMultipoint(points);
        }

        /// <summary>
        /// Selects evaporation rows with Typ = 2 whose Tagesgang or Jahresgang is non-null and
        /// non-zero, and maps each name to flags built from those two columns. Values that don't
        /// convert count as false. Add throws ArgumentException if two matching rows share a name.
        /// </summary>
        private Dictionary<string, VariationFlags> GetPeriodicEvaporations()
        {
            const string diurnalFieldName = "Tagesgang";
            var diurnalSchemaIndex = this.m_evaporationTable.FindField(diurnalFieldName);
            if (diurnalSchemaIndex < 0)
            {
                throw new FogValidationException(
                    string.Format(
                        Common.Properties.Resources.CANT_FIND_FIELD,
                        diurnalFieldName,
                        this.m_evaporationTable.DatasetName()));
            }

            const string annualFieldName = "Jahresgang";
            var annualSchemaIndex = this.m_evaporationTable.FindField(annualFieldName);
            if (annualSchemaIndex < 0)
            {
                throw new FogValidationException(
                    string.Format(
                        Common.Properties.Resources.CANT_FIND_FIELD,
                        annualFieldName,
                        this.m_evaporationTable.DatasetName()));
            }

            var typeQueryResult = "Typ = 2";
            var diurnalQuery = FogQueryConstructor.FieldIsNotEqual(diurnalFieldName, 0);
            diurnalQuery = FogQueryConstructor.And(diurnalQuery,
                FogQueryConstructor.FieldIsNotNull(diurnalFieldName));
            var annualQuery = FogQueryConstructor.FieldIsNotEqual(annualFieldName, 0);
            annualQuery = FogQueryConstructor.And(annualQuery,
                FogQueryConstructor.FieldIsNotNull(annualFieldName));
            var variationQuery = FogQueryConstructor.Or(diurnalQuery, annualQuery);
            var query = FogQueryConstructor.And(typeQueryResult, variationQuery);
            var result = new Dictionary<string, VariationFlags>();
            IQueryFilter queryFilter = null;
            if (!string.IsNullOrEmpty(query))
            {
                queryFilter = GdbUtils.CreateQueryFilter(string.Empty, query);
            }

            using (var cursor = FOGCursor.MakeSearchCursor(this.m_evaporationTable, queryFilter, true))
            {
                foreach (var row in cursor.Rows)
                {
                    var name = (string) row.get_Value(this.m_evaporationNameFieldIndex);
                    // Unnamed rows are skipped because the name is the only link used by the later
                    // steps.
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }

                    var hasDiurnalProfile = FogValuesConverter.ToBoolean(GdbUtils.GetRowValue(row, diurnalSchemaIndex), false);
                    var hasAnnualProfile = FogValuesConverter.ToBoolean(GdbUtils.GetRowValue(row, annualSchemaIndex), false);
                    // If neither column converts to true, the entry stays None, and
                    // CreateTimePatternBRD then writes only inactive constant curves for it.
                    var value = VariationFlags.None;
                    if (hasDiurnalProfile)
                    {
                        value |= VariationFlags.DiurnalVariation;
                    }

                    if (hasAnnualProfile)
                    {
                        value |= VariationFlags.AnnualVariation;
                    }


                    result.Add(name, value);
                }
            }

            return result;
        }

        /// <summary>
        /// Collects the non-empty names in a table; with a null or empty query every row is read,
        /// and duplicate names collapse into one set entry.
        /// </summary>
        private HashSet<string> GetExistingNames(ITable table, int nameFieldIndex, string query)
        {
            var result = new HashSet<string>();
            IQueryFilter queryFilter = null;
            if (!string.IsNullOrEmpty(query))
            {
                queryFilter = GdbUtils.CreateQueryFilter(string.Empty, query);
            }

            using (var cursor = FOGCursor.MakeSearchCursor(table, queryFilter, true))
            {
                foreach (var row in cursor.Rows)
                {
                    var name = (string) row.get_Value(nameFieldIndex);
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }

                    result.Add(name);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns desiredName if it is free, otherwise appends _1, _2 and so on. The suffixes
        /// build on the previous attempt: if "A" and "A_1" both exist, the result is "A_1_2". The
        /// chosen name is added to the set, so the next call in the same run sees it as taken.
        /// </summary>
        private string FindNewUniqueName(HashSet<string> existingNames, string desiredName)
        {
            if (!existingNames.Contains(desiredName))
            {
                existingNames.Add(desiredName);
                return desiredName;
            }

            var indexer = 1;
            var result = desiredName;
            do
            {
                var suffix = $"_{indexer}";
                // Names are capped at 30 characters. A 29-character name plus "_1" is cut to 28
                // characters before the suffix, giving exactly 30.
                if (result.Length + suffix.Length > 30)
                {
                    result = result.Substring(0, (30 - suffix.Length));
                }

                result += suffix;
                indexer++;
            } while (existingNames.Contains(result));

            existingNames.Add(result);
            return result;
        }
    }
}
