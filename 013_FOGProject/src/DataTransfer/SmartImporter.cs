/*
 * Runs a multi-table import from a source data source into the structure's target tables and
 * reports the outcome through Result. RunImport calls Init, then Import, then the integrity
 * report, and always calls FinalizeImport at the end. Import first checks every source table for
 * duplicate IDs and throws before anything is written. It then imports Manhole, caches manholes,
 * imports Pipe, snaps older pipe ends to moved manholes, caches pipes, and imports the remaining
 * tables. Each table passes through an optional clear, an update pass, an insert pass and an
 * extent refresh, sharing m_options and MappedIndicesMap.
 */
namespace FOG.Project.DataTransfer
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using log4net;
    using FOG.Interfaces;
    using FogCommon = FOG.Common;
    using Properties = FOG.Common.Properties;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Common.Controls;
    using FOG.Common.Utilities;
    using FOG.Project.DataTransfer.IntegrityChecking;
    using FOG.Project.DataTransfer.PrefixManagement;

    /// <summary>
    /// Derived classes supply the cache and may override Init, Import, the prefix manager factory,
    /// CustomActions, PostImportAllCustomAction and FinalizeImport.
    /// </summary>
    public abstract class SmartImporter
    {
        /// <summary>
        /// Shared by every table in a run. ImportTable overwrites its Z/M and IsEqualTables flags
        /// for each table before copying values.
        /// </summary>
        protected IFogImportOptions m_options;
        protected IFogProjectDataImportDataSource m_sourceWorkspace;
        /// <summary>
        /// Keyed by target element name. Import and RunPersonalImportIfIncluded look up "Manhole"
        /// and "Pipe" by that key.
        /// </summary>
        protected IDictionary<string, IFogProjectTableImportInfo> m_sourceTables;
        /// <summary>
        /// Used both as the progress message sink and as the per-row step counter.
        /// </summary>
        protected IFogProgressBar m_trackCancel;
        protected ImportDataTransferMode m_transferMode;
        protected IAssociationsFactory m_associationsFactory;

        /// <summary>
        /// Keys not yet imported in this run. Removing a key marks its table as done, so no table
        /// is imported twice even though Import walks m_sourceTables after the personal imports.
        /// </summary>
        protected HashSet<string> m_notImportedTables;

        private WorkspacePrefixManager m_workspacePrefixManager;
        private WorkspaceIntegrityChecker m_workspaceIntegrityChecker;

        protected SmartImporter(IFogStructure structure, IAssociationsFactory associationsFactory)
        {
            this.Structure = structure;
            this.m_associationsFactory = associationsFactory;
            // Default factory for pipe info. Derived classes can replace it through the setter.
            this.PipeInfoFactory = new ImportPipeInfoFactory();
        }

        /// <summary>
        /// Called once per run by Init. Its result must already hold a non-null Pipes collection,
        /// because the Cache.Structure assignment right after it writes into Pipes.
        /// </summary>
        protected abstract SmartImporterCache InstantiateCache();

        protected IFogStructure Structure
        {
            get; private set;
        }

        /// <summary>
        /// Reads through Result, so it is only usable after Init has created Result.
        /// </summary>
        protected List<string> Warnings
        {
            get
            {
                return this.Result.Warnings;
            }
        }

        /// <summary>
        /// Field mapping of the table currently being processed. ValidateTableForDuplicates,
        /// ImportTable and IsFieldMapped all read or overwrite it, so its value always belongs to
        /// the last table touched.
        /// </summary>
        private IFogFieldMapping MappedIndicesMap { get; set; }

        public FogDatabaseImportResult Result
        {
            get;
            private set;
        }

        protected IFogUniqueIdCollector UniqueIdCollector
        {
            get;
            private set;
        }

        protected SmartImporterCache Cache { get; set; }

        /// <summary>
        /// The validation report is shown only if Import finishes without throwing. FinalizeImport
        /// runs in every case, including a duplicates exception.
        /// </summary>
        public void RunImport(IFogProjectDataImportDataSource source, IFogProjectDataImportRuntimeParameters parameters, IFogProgressBar progressBar)
        {
            try
            {
                this.Init(source, parameters, progressBar);
                this.Import();
                this.ShowValidationCheckResults();
            }
            finally
            {
                this.FinalizeImport();
            }
        }

        protected virtual void Init(
            IFogProjectDataImportDataSource source,
            IFogProjectDataImportRuntimeParameters parameters,
            IFogProgressBar progressBar)
        {
            this.Result = new FogDatabaseImportResult();
            // A fresh collector per run, so the duplicate detection in GetDuplicatedIds starts
            // empty for each import.
            this.UniqueIdCollector = this.Structure.NamingPolitics.CreateUniqueIdCollector();
            this.Cache = this.InstantiateCache();
            // Must follow InstantiateCache, since the Structure setter pushes the structure into
            // the cache's manhole and pipe collections.
            this.Cache.Structure = this.Structure;
            this.m_options = parameters.AdditionalOptions ?? new ImportOptions();
            this.m_sourceWorkspace = source;
            this.m_sourceTables = parameters.Associations;
            this.m_trackCancel = progressBar;
            this.m_transferMode = parameters.TransferMode;
            // Copies the association keys so the set can shrink as tables are imported without
            // touching m_sourceTables.
            this.m_notImportedTables = new HashSet<string>(this.m_sourceTables.Keys);
            // Comes after m_options is assigned, because the default factory passes m_options to
            // the prefix manager.
            this.m_workspacePrefixManager = this.CreateWorkspacePrefixManager();
            this.m_workspaceIntegrityChecker = new WorkspaceIntegrityChecker(this.Structure);
        }

        protected virtual void Import()
        {
            // Every table is checked before any write, so a duplicate in any table aborts the
            // whole import with nothing changed. The exception carries a map from source table
            // name to its duplicated IDs.
            var duplicatesValidationResult = new Dictionary<string, IList<string>>();
            foreach (var importInfoPair in this.m_sourceTables)
            {
                var duplicatedIds = this.ValidateTableForDuplicates(importInfoPair.Value).ToList();
                if (duplicatedIds.Any())
                {
                    duplicatesValidationResult.Add(((IDataset)importInfoPair.Value.CorrespondingTable).Name, duplicatedIds);
                }
            }

            if (duplicatesValidationResult.Any())
            {
                throw new FogDatasetDuplicatesValidationException(Properties.Resources.DUPLICATES_FOUND_IN_SOURCE_TABLES, duplicatesValidationResult);
            }

            // Manholes are imported and cached before pipes, so that MoveOldPipes can look up the
            // new manhole positions.
            this.RunPersonalImportIfIncluded("Manhole");
            this.Cache.CacheManholesInfo();

            this.RunPersonalImportIfIncluded("Pipe");
            // Runs after the Pipe import and before CachePipesInfo, on pipes whose IDs are not yet
            // in Cache.Pipes.
            this.MoveOldPipes();
            this.Cache.CachePipesInfo();

            foreach (KeyValuePair<string, IFogProjectTableImportInfo> importInfoPair in this.m_sourceTables)
            {
                // Remove returns false for Manhole and Pipe if they were already imported above,
                // so those entries are skipped here.
                if (!this.m_notImportedTables.Remove(importInfoPair.Key))
                {
                    continue;
                }

                this.ImportTable(importInfoPair.Value);
            }
        }

        private void ShowValidationCheckResults()
        {
            this.m_workspaceIntegrityChecker.ShowResults();
        }

        protected virtual WorkspacePrefixManager CreateWorkspacePrefixManager()
        {
            return new WorkspacePrefixManager(this.m_options);
        }

        /// <summary>
        /// Imports the named table only if it has an association and has not been imported yet. It
        /// returns true if it imported the table.
        /// </summary>
        protected bool RunPersonalImportIfIncluded(string fogElementName)
        {
            IFogProjectTableImportInfo importInfo;
            if (this.m_sourceTables.TryGetValue(fogElementName, out importInfo) && this.m_notImportedTables.Contains(fogElementName))
            {
                this.ImportTable(importInfo);
                this.m_notImportedTables.Remove(fogElementName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns no IDs when the association lacks a source table or target element. As a side
        /// effect it sets MappedIndicesMap, which GetDuplicatedIds reads next.
        /// </summary>
        protected IEnumerable<string> ValidateTableForDuplicates(IFogProjectTableImportInfo importInfo)
        {
            if (importInfo == null || importInfo.CorrespondingTable == null || importInfo.FogElement == null)
            {
                return new string[0];
            }

            this.MappedIndicesMap = importInfo.CreateIndicesMapping();
            IFogElement targetElement = importInfo.FogElement;

            return this.GetDuplicatedIds(importInfo.CorrespondingTable, importInfo.CorrespondigTableFilter, targetElement);
        }

        /// <summary>
        /// Imports one source table into its target element. Replace clears the target first.
        /// Then existing rows are updated by external ID and new rows are inserted. The Z/M flags
        /// on the shared options are reset per table: both are true for plain tables, and feature
        /// classes take them from the target shape field.
        /// </summary>
        protected void ImportTable(IFogProjectTableImportInfo importInfo)
        {
            if (importInfo == null || importInfo.CorrespondingTable == null || importInfo.FogElement == null)
            {
                return;
            }

            IFogElement targetElement = importInfo.FogElement;
            var targetTable = targetElement.ESRITable;

            // Starts from both flags true so that a plain table never inherits the false flags of
            // a previous feature class.
            this.m_options.OutputSupportsZ = true;
            this.m_options.OutputSupportsM = true;

            if (targetTable is IFeatureClass)
            {
                int shapeFieldIndex = targetTable.FindField(targetElement.ESRIFeatureClass.ShapeFieldName);
                this.m_options.OutputSupportsZ = targetTable.Fields.get_Field(shapeFieldIndex).GeometryDef.HasZ;
                this.m_options.OutputSupportsM = targetTable.Fields.get_Field(shapeFieldIndex).GeometryDef.HasM;
            }

            // The association set is found by the target's internal name, and the field
            // associations by the source dataset's name.
            TableAssociations sourceRel = (TableAssociations)this.m_associationsFactory[targetElement.InternalName];
            TableFieldAssociations commonRel = sourceRel[((IDataset)importInfo.CorrespondingTable).Name];

            this.m_options.IsEqualTables = sourceRel.IsEqual(importInfo.CorrespondingTable);

            this.m_trackCancel.Message = targetElement.DisplayName + " " + Properties.Resources.PROCESSING;
            if (this.m_transferMode == ImportDataTransferMode.Replace)
            {
                GdbUtils.ClearTable(targetTable);
            }

            // Rebuilt here because the validation pass left MappedIndicesMap pointing at the last
            // table it checked.
            this.MappedIndicesMap = importInfo.CreateIndicesMapping();

            int extIdFieldIndex = targetElement.Fields.IDField.ESRIIndex;
            // ext is the source column index that feeds the target ID field, or -1 when the ID is
            // unmapped. With -1, updates are skipped and every source row is inserted.
            int ext = this.MappedIndicesMap.GetSourceIndex(extIdFieldIndex);
            if (ext < 0)
            {
                ext = this.MappedIndicesMap.GetSourceIndex(targetElement.Fields.IDField.ESRIIndex);
                if (ext >= 0)
                {
                    extIdFieldIndex = targetElement.Fields.IDField.ESRIIndex;
                }
                else
                {
                    ext = -1;
                }
            }

            // Snapshot of IDs already in the target, read from the target's ID column. It is taken
            // after any Replace clear and is not refreshed as rows are inserted.
            var uniqueIds = GdbUtils.GetUniqueValues<string>(targetTable, null, extIdFieldIndex);

            // Updates run before inserts and both use the same snapshot. A source ID found in the
            // target is updated, and the insert pass skips it unless prefixes are enabled.
            this.UpdateRowsIfNecessary(importInfo, commonRel, ext, uniqueIds);
            this.InsertRowsIfNecessary(importInfo, commonRel, ext, uniqueIds);
            this.PostImportAllCustomAction(targetElement);
            this.ComputeEnvelope(targetElement);
        }

        private void InsertRowsIfNecessary(IFogProjectTableImportInfo importInfo, TableFieldAssociations tableFieldAssotiations, int extIdFieldIndex, HashSet<string> uniqueIds)
        {
            var targetTable = importInfo.FogElement.ESRITable;
            // Feature classes are loaded under a schema lock in ArcObjects' load-only mode. The
            // finally block turns load-only mode off even if an insert throws.
            if (targetTable is IFeatureClass)
            {
                using (new FogWeakExclusiveSchemaLocker((IFeatureClass)targetTable))
                {
                    try
                    {
                        ((IFeatureClassLoad)targetTable).LoadOnlyMode = true;
                        this.InsertRowsIfNecessaryNotOptimized(importInfo, tableFieldAssotiations, extIdFieldIndex, uniqueIds);
                    }
                    finally
                    {
                        ((IFeatureClassLoad)targetTable).LoadOnlyMode = false;
                    }
                }
            }
            else
            {
                this.InsertRowsIfNecessaryNotOptimized(importInfo, tableFieldAssotiations, extIdFieldIndex, uniqueIds);
            }
        }

        /// <summary>
        /// extIdFieldIndex here is the source column index (ext) chosen in ImportTable, not a
        /// target index.
        /// </summary>
        private void InsertRowsIfNecessaryNotOptimized(IFogProjectTableImportInfo importInfo, TableFieldAssociations tableFieldAssotiations, int extIdFieldIndex, HashSet<string> uniqueIds)
        {
            // UpdateExisting only touches rows that already exist, so nothing is inserted.
            if (this.m_transferMode == ImportDataTransferMode.UpdateExisting)
            {
                return;
            }

            var fogElement = importInfo.FogElement;
            var targetTable = fogElement.ESRITable;

            using (var fogSourceTable = FOGCursor.MakeSearchCursor(
                                                importInfo.CorrespondingTable,
                                           importInfo.CorrespondigTableFilter, true))
            using (var fogTargertTable = FOGCursor.MakeInsertCursor(targetTable, true))
            {
                foreach (IRow row in fogSourceTable.Rows)
                {
                    bool elementExists = false;
                    if (extIdFieldIndex != -1)
                    {
                        object val = GdbUtils.GetRowValue(row, extIdFieldIndex);
                        string extId = val is string ? (string)val : Convert.ToString(val);

                        if (!string.IsNullOrWhiteSpace(extId))
                        {
                            // An ID longer than the target ID field aborts the whole import, not
                            // just this row.
                            if (extId.Length > fogElement.Fields.IDField.ESRIField.Length)
                            {
                                throw new Exception(string.Format(Properties.Resources.ID_IN_SOURCE_DATA_IS_TOO_LONG_TEMPLATE, GdbUtils.GetFeatureClassName(fogElement.ESRIFeatureClass), fogElement.Fields.IDField.ESRIField.Length));
                            }

                            if (extId.Contains("\r") || extId.Contains("\n"))
                            {
                                // The line breaks are stripped only for the error message. The row
                                // itself is rejected by the exception.
                                string join = extId.Replace("\r", string.Empty);
                                join = join.Replace("\n", string.Empty);
                                throw new Exception(string.Format(Properties.Resources.ID_CONTAINS_LINE_BREAK, join, GdbUtils.GetFeatureClassName(fogElement.ESRIFeatureClass)));
                            }

                            // A blank ID leaves elementExists false, so such rows are always
                            // inserted.
                            elementExists = uniqueIds.Contains(extId);
                        }
                    }

                    // A row is inserted when no ID is mapped, when prefixing is enabled, or when
                    // its ID is new. For example, with target ID "M1" and source IDs "M1" and
                    // "M2", only "M2" is inserted unless prefixes are enabled. With prefixes
                    // enabled, both are inserted, and "M1" reaches the prefix manager with
                    // elementExists true.
                    if (extIdFieldIndex == -1 || this.m_workspacePrefixManager != null && this.m_workspacePrefixManager.Enabled || !elementExists)
                    {
                        var newRowBuffer = GdbUtils.CreateRowBuffer(targetTable);

                        try
                        {
                            tableFieldAssotiations.CopyFeatureValues(row, newRowBuffer, this.MappedIndicesMap, this.m_options);
                            // A false return from the custom actions drops this row without
                            // inserting it. The buffer is still released and progress still steps.
                            if (this.InsertCustomActions(importInfo.FogElement, newRowBuffer, row, elementExists))
                            {
                                this.Structure.ObjectGroupFactory.DatasetRowsUpdater.OnCreatingRow(newRowBuffer, targetTable);
                                fogTargertTable.InsertRow(newRowBuffer);
                            }
                        }
                        finally
                        {
                            CommonUtils.ReleaseComObject(newRowBuffer);
                        }

                        this.m_trackCancel.Step();
                    }
                }
            }
        }

        /// <summary>
        /// Hook called once per table after both passes and before the extent refresh. It does
        /// nothing by default.
        /// </summary>
        protected virtual void PostImportAllCustomAction(IFogElement targetElement)
        {
        }

        /// <summary>
        /// AddNew and Replace never update. Updates also need a mapped ID and a non-empty target.
        /// Source rows whose ID is not already in the target are left to the insert pass.
        /// </summary>
        private void UpdateRowsIfNecessary(IFogProjectTableImportInfo importInfo, TableFieldAssociations tableFieldAssotiations, int extIdFieldIndex, HashSet<string> uniqueIds)
        {
            if (this.m_transferMode == ImportDataTransferMode.AddNew || this.m_transferMode == ImportDataTransferMode.Replace)
            {
                return;
            }

            // An empty target has nothing to update. An unmapped ID gives no way to match rows.
            if (uniqueIds.Count == 0 || extIdFieldIndex == -1)
            {
                return;
            }

            var fogElement = importInfo.FogElement;
            var targetTable = fogElement.ESRITable;

            int idIndex = fogElement.Fields.IDField.ESRIIndex;
            string idFieldName = fogElement.Fields[idIndex].ESRIName;

            using (var fSource = FOGCursor.MakeSearchCursor(
                                               importInfo.CorrespondingTable,
                                          importInfo.CorrespondigTableFilter, true))
            {
                foreach (IRow row in fSource.Rows)
                {
                    object val = GdbUtils.GetRowValue(row, extIdFieldIndex);
                    string extId = val is string ? (string)val : Convert.ToString(val);

                    if (!string.IsNullOrWhiteSpace(extId))
                    {
                        if (extId.Length > fogElement.Fields.IDField.ESRIField.Length)
                        {
                            throw new Exception(string.Format(Properties.Resources.ID_IN_SOURCE_DATA_IS_TOO_LONG_TEMPLATE, GdbUtils.GetFeatureClassName(fogElement.ESRIFeatureClass), fogElement.Fields.IDField.ESRIField.Length));
                        }

                        if (uniqueIds.Contains(extId))
                        {
                            // Integer ID fields are queried with a numeric value. A source ID that
                            // is not a valid Int32 makes Convert.ToInt32 throw here.
                            string filter = fogElement.Fields.IDField.ESRIFieldType == esriFieldType.esriFieldTypeInteger ?
                                FogQueryConstructor.FieldEquals(fogElement.Fields.IDField.ESRIName, Convert.ToInt32(extId)) :
                                FogQueryConstructor.FieldEquals(idFieldName, extId);

                            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, filter);
                            using (var updaterCursor = FOGCursor.MakeUpdateCursor(targetTable, queryFilter))
                            {
                                foreach (IRow featureBuffer in updaterCursor.Rows)
                                {
                                    // Compares the stored ID as a string against the source ID and
                                    // skips any row the query returned that does not match
                                    // exactly.
                                    if (Convert.ToString(featureBuffer.get_Value(idIndex)) != extId)
                                    {
                                        continue;
                                    }

                                    tableFieldAssotiations.CopyFeatureValues(row, featureBuffer, this.MappedIndicesMap, this.m_options);

                                    // Only a row accepted by the custom actions is written back.
                                    // Writing the first accepted match ends the search for this
                                    // source ID.
                                    if (this.UpdateCustomActions(fogElement, featureBuffer, row))
                                    {
                                        this.Structure.ObjectGroupFactory.DatasetRowsUpdater.OnChangingRow(featureBuffer);
                                        updaterCursor.UpdateCurrent();
                                        break;
                                    }

                                    this.m_trackCancel.Step();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports a source ID when the shared collector refuses to add it, for example the second
        /// "A" among source IDs "A", "B", "A". An unmapped ID column yields an empty set.
        /// </summary>
        private HashSet<string> GetDuplicatedIds(ITable sourceTable, IQueryFilter sourceFilter, IFogElement targetElement)
        {
            var resultSet = new HashSet<string>();
            var externalIdIndex = this.MappedIndicesMap.GetSourceIndex(targetElement.Fields.IDField.ESRIIndex);
            if (externalIdIndex < 0)
            {
                return resultSet;
            }

            using (FOGCursor fSource = FOGCursor.MakeSearchCursor(sourceTable, sourceFilter, true))
            {
                foreach (IRow row in fSource.Rows)
                {
                    var extIdVal = FogCommon.GdbUtils.GetRowValue(row, externalIdIndex);
                    // A null ID value is passed to the collector as an empty string.
                    string extId = extIdVal != null ? extIdVal.ToString() : string.Empty;

                    if (!this.UniqueIdCollector.IsAddingUniqueId(targetElement, extId))
                    {
                        resultSet.Add(extId);
                    }
                }
            }

            return resultSet;
        }

        /// <summary>
        /// Update path: only the overridable custom actions run. The prefix manager and integrity
        /// checker are not called.
        /// </summary>
        private bool UpdateCustomActions(IFogElement fogElement, IRowBuffer featureBuffer, IRow extenrnalRow)
        {
            return this.CustomActions(fogElement, featureBuffer, extenrnalRow);
        }

        private bool InsertCustomActions(IFogElement fogElement, IRowBuffer featureBuffer, IRow extenrnalRow, bool elementExists)
        {
            // Insert path: the prefix manager may rewrite the new buffer first, and it is told
            // whether the ID already exists in the target.
            this.m_workspacePrefixManager.ProcessElement(fogElement, featureBuffer, elementExists);

            // The integrity check is skipped for Rastr projects. Its findings are collected here
            // and shown by ShowValidationCheckResults after Import.
            if (fogElement.Project.ProjectType != ProjectTypes.Rastr)
            {
                this.m_workspaceIntegrityChecker.Check(fogElement, featureBuffer);
            }

            return this.CustomActions(fogElement, featureBuffer, extenrnalRow);
        }

        /// <summary>
        /// Default accepts every row. Overrides can adjust the buffer or return false to skip the
        /// insert or update.
        /// </summary>
        protected virtual bool CustomActions(IFogElement fogElement, IRowBuffer featureBuffer, IRow externalRow)
        {
            return true;
        }

        /// <summary>
        /// Plain tables have no extent. For feature classes the stored extent is recomputed and
        /// then added to the import result's total extent.
        /// </summary>
        protected void ComputeEnvelope(IFogElement fogElement)
        {
            if (fogElement.ESRIFeatureClass == null)
            {
                return;
            }

            FogCommon.GdbUtils.UpdateFeatureClassExtent(fogElement.ESRIFeatureClass);
            this.Result.AppendElementExtentToTotalImport(fogElement);
        }

        protected void MoveOldPipes()
        {
            IFogElement pipe = this.Structure["Pipe"];
            IFogField idField = pipe.Fields.IDField;
            IFogField fromManholeIdField = pipe.Fields["FromManholeID"];
            IFogField toManholeIdField = pipe.Fields["ToManholeID"];

            // Only pipes with a non-null ID are read. Empty-string IDs are then skipped in the
            // loop.
            IQueryFilter filter = FogCommon.GdbUtils.CreateQueryFilter(string.Empty, FogCommon.ArcGisSystem.FogQueryConstructor.FieldIsNotNull(idField.ESRIName));
            using (FOGCursor updater = FogCommon.FOGCursor.MakeUpdateCursor(pipe.ESRIFeatureClass, filter))
            {
                foreach (IFeature pipeObj in updater.Features)
                {
                    string id = (string)FogCommon.GdbUtils.GetRowValue(pipeObj, idField.ESRIIndex);
                    if (!string.IsNullOrEmpty(id) && !this.Cache.Pipes.ContainsId(id))
                    {
                        // A pipe row is written back only if at least one endpoint moved. Its info
                        // is added to the pipe cache only when GetPipeInfo returns one.
                        if (this.UpdateMovedStructures(pipeObj, fromManholeIdField.ESRIIndex, toManholeIdField.ESRIIndex))
                        {
                            var pipeInfo = this.GetPipeInfo((IFeatureBuffer)pipeObj);
                            if (pipeInfo != null)
                            {
                                this.Cache.AddPipe(pipeInfo);
                                this.Structure.ObjectGroupFactory.DatasetRowsUpdater.OnChangingFeature(pipeObj);
                            }

                            updater.UpdateCurrent();
                        }
                    }
                }
            }

            FogCommon.CommonUtils.ReleaseComObject(filter);
        }

        protected ImportPipeInfo GetPipeInfo(IFeatureBuffer pipe)
        {
            var pipeFogElement = this.Structure["Pipe"];
            var pipeInfo = this.PipeInfoFactory.Create(pipeFogElement, pipe);
            // A buffer that is not a row, or a row with a negative OID, has not been stored yet,
            // so its info is marked New.
            if (!(pipe is IRow) || ((IRow)pipe).OID < 0)
            {
                pipeInfo.Status = ObjectImportStatus.New;
            }

            return pipeInfo;
        }

        protected ImportPipeInfoFactory PipeInfoFactory
        {
            get; set;
        }

        /// <summary>
        /// Snaps the first vertex to the from-manhole and the last vertex to the to-manhole, but
        /// only for manholes the cache marks Updated or Added. Both manhole IDs must be non-empty.
        /// Each end is projected into the manhole spatial reference for an exact X/Y comparison,
        /// then projected back into the pipe spatial reference. For example, a first vertex at
        /// (10.5, 20) with an updated from-manhole at (10, 20) becomes (10, 20) and the method
        /// returns true.
        /// </summary>
        private bool UpdateMovedStructures(IFeature pipe, int fromManholeIdIndex, int toManholeIdIndex)
        {
            bool updated = false;
            var fromManholeID = FogCommon.GdbUtils.GetRowValue(pipe, fromManholeIdIndex) as string;
            var toManholeID = FogCommon.GdbUtils.GetRowValue(pipe, toManholeIdIndex) as string;
            if (!string.IsNullOrEmpty(fromManholeID) && !string.IsNullOrEmpty(toManholeID))
            {
                var pointCollection = (IPointCollection)pipe.Shape;
                if (pointCollection.PointCount != 0)
                {
                    ImportManholeInfo manhole = this.Cache.TryGetManhole(fromManholeID);
                    if (manhole != null)
                    {
                        if (manhole.Updated || manhole.Added)
                        {
                            IPoint endOfManhole = FogCommon.GeometryUtils.Project(FogCommon.GeometryUtils.CreateCopy(pointCollection.get_Point(0)), this.Structure["Manhole"].ESRISpatialReference);
                            if (endOfManhole.X != manhole.X || endOfManhole.Y != manhole.Y)
                            {
                                endOfManhole.X = manhole.X;
                                endOfManhole.Y = manhole.Y;
                                pointCollection.UpdatePoint(0, FogCommon.GeometryUtils.Project(endOfManhole, this.Structure["Pipe"].ESRISpatialReference));
                                updated = true;
                            }
                        }
                    }

                    manhole = this.Cache.TryGetManhole(toManholeID);
                    if (manhole != null)
                    {
                        if (manhole.Updated || manhole.Added)
                        {
                            IPoint endOfManhole = FogCommon.GeometryUtils.Project(FogCommon.GeometryUtils.CreateCopy(pointCollection.get_Point(pointCollection.PointCount - 1)), this.Structure["Manhole"].ESRISpatialReference);
                            if (endOfManhole.X != manhole.X || endOfManhole.Y != manhole.Y)
                            {
                                endOfManhole.X = manhole.X;
                                endOfManhole.Y = manhole.Y;
                                pointCollection.UpdatePoint(pointCollection.PointCount - 1, FogCommon.GeometryUtils.Project(endOfManhole, this.Structure["Pipe"].ESRISpatialReference));
                                updated = true;
                            }
                        }
                    }
                }

                // The edited point collection is assigned back to the feature whenever both IDs
                // are present, even if no vertex changed. The caller only stores the row when
                // updated is true.
                pipe.Shape = (IGeometry)pointCollection;
            }

            return updated;
        }

        /// <summary>
        /// Answers for the mapping currently in MappedIndicesMap, so it reflects the table being
        /// imported at the time of the call. It throws if the name is not a field of the element.
        /// </summary>
        protected bool IsFieldMapped(IFogElement targetElement, string internalFieldName)
        {
            int targetIndex = targetElement.Fields.FindESRIIndex(internalFieldName);
            if (targetIndex < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(internalFieldName), "Not an internal name of element field"); 
            }

            return this.MappedIndicesMap.GetSourceIndex(targetIndex) >= 0;
        }

        protected virtual void FinalizeImport()
        {
            // Result is kept so callers can read it after RunImport returns.
            this.Cache = null;
            this.m_notImportedTables = null;
        }
    }
}
