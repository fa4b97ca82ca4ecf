/*
 * Replaces tabular-data feature classes in the project whose coordinate system is not compatible
 * with the template's, keeping their rows. DoPerform walks the template feature classes. It skips
 * any that are absent from the database or that FogTabularDataDestinctor does not classify as
 * tabular. For each remaining one whose spatial reference differs, it renames the existing class
 * aside with a five-character hash suffix. It then copies the template class in under the original
 * name, moves the old rows into the copy, and deletes the renamed class. If the copy cannot be
 * made, the rename is undone and the old class stays as it was.
 */
namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    #region Using Directives

    using System;

    using ESRI.ArcGIS.Geometry;
    using ESRI.ArcGIS.Geodatabase;

    using FOG.Common;
    using FOG.Common.Utilities;
    using FOG.Project.ExportImport.Core;
    using FOG.Project.ExportImport.Core.Copying;
    using FOG.Project.ExportImport.Core.Export;
    using FOG.Project.ProjectManagement.Update.Subtasks.AuxiliaryTools;
    using FOG.Project.Structure;

    #endregion

    public class ChangeCoordinateSystemForTabularTask : ProjectUpdateSubTask
    {
        /// <summary>
        /// The hasher is shared across all datasets in a run. It produces the temporary-name
        /// suffixes.
        /// </summary>
        private readonly ShaHasher m_hasher = new ShaHasher();

        #region Constructors

        public ChangeCoordinateSystemForTabularTask()
        {
            // Unlike most subtasks, this one is included by default.
            IsIncluded = true;
        }

        #endregion

        #region Properties

        public IFogProjectTemplateDataset TemplateDataset { get; set; }

        public IFogUpdateToolsFactory ToolFactory { get; set; }

        #endregion

        #region Overrides of ProjectUpdateSubTask

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            if (ToolFactory == null)
            {
                ToolFactory = new FogUpdateGeoprocessingToolsFactory();
            }

            var database = (IWorkspace2)workspaceName.Workspace;
            var templateWorkspace = TemplateDataset.OpenTemplateWorkspace(workspaceName.GetTemplateName());

            using (var templateDatasetEnumerator = new SafeDatasetIterator())
            {
                // Only feature classes are enumerated. This is what lets
                // IsSpatialReferenceSimilarToTemplate cast the template dataset to IFeatureClass.
                templateDatasetEnumerator.Initalize(templateWorkspace, esriDatasetType.esriDTFeatureClass);

                foreach (var templateDataset in templateDatasetEnumerator)
                {
                    if (!database.NameExists[templateDataset.Type, templateDataset.Name] || !CanPerformSpatialReferenceUpdateFor(templateDataset))
                    {
                        continue;
                    }

                    var targetDataset = FindTargetDataset(templateDataset, workspaceName.Workspace);

                    if (!IsSpatialReferenceSimilarToTemplate(targetDataset, templateDataset))
                    {
                        var alienDatasetOriginalName = targetDataset.Name;
                        // The suffix comes from hashing the name, so the same name always gets the
                        // same temporary name. Renaming first frees the original name for the
                        // template copy.
                        var alienDatasetTemporaryName = targetDataset.Name + CreateShortHash(targetDataset.Name);

                        targetDataset.Rename(alienDatasetTemporaryName);

                        // A null result means the copy failed and was already logged as Critical.
                        var targetDatasetEquivalent = CopyDatasetToWorkspace(templateDataset, workspaceName.Workspace);

                        // If copying failed, the dataset is kept, not deleted, and gets its original
                        // name back, so its data is not lost.
                        if (targetDatasetEquivalent == null)
                        {
                            targetDataset.Rename(alienDatasetOriginalName);
                        }
                        else
                        {
                            // The rows are copied before the delete so they survive. If this copy
                            // throws, the exception leaves DoPerform. The renamed class then
                            // remains under its temporary name beside the new copy.
                            CopyDatasetFeaturesIgnoringSpatialReference((IFeatureClass)targetDataset, targetDatasetEquivalent);
                            targetDataset.Delete();
                        }
                    }
                }

                LogUnopenedDatasets(templateDatasetEnumerator);
            }
        }

        /// <summary>
        /// The test is delegated entirely to the default FogTabularDataDestinctor.
        /// </summary>
        public bool CanPerformSpatialReferenceUpdateFor(IDataset templateDataset)
        {
            return FogTabularDataDestinctor.Default.IsTabularDataDataset(templateDataset);
        }

        /// <summary>
        /// Both datasets are cast to IFeatureClass. The template side is guaranteed by the
        /// feature-class-only walk in DoPerform.
        /// </summary>
        public bool IsSpatialReferenceSimilarToTemplate(IDataset targetDataset, IDataset templateDataset)
        {
            var targetSpatialReference = GdbUtils.GetSpatialReference((IFeatureClass)targetDataset);
            var templateSpatialReference = GdbUtils.GetSpatialReference((IFeatureClass)templateDataset);

            return GeometryUtils.AreCoordinateSystemsCompatible(targetSpatialReference, templateSpatialReference);
        }

        private string CreateShortHash(string name)
        {
            // The hash text has the characters /, =, + and - removed, and the first five remaining
            // characters are kept. Substring throws ArgumentOutOfRangeException if fewer than five
            // are left.
            return m_hasher.GetSHA1HashData(name).Replace("/", "").Replace("=", "").Replace("+", "").Replace("-", "").Substring(0, 5);
        }

        private IFeatureClass CopyDatasetToWorkspace(IDataset dataset, IWorkspace workspace)
        {
            try
            {
                var datasetCopier = ToolFactory.CreateDatasetCopier();

                datasetCopier.CopyPasteGeodatabaseData(dataset, workspace);

                // The copy is reopened by the template dataset's name. This relies on the copier
                // keeping that name in the target workspace.
                return GdbUtils.OpenFeatureClassFromWorkspace(workspace, dataset.Name);
            }
            catch (Exception ex)
            {
                Log.AddEntry(TaskName, ex.Message, EventType.Critical);
            }

            return null;
        }

        private void CopyDatasetFeaturesIgnoringSpatialReference(IFeatureClass sourceDataset, IFeatureClass targetDataset)
        {
            // The fresh copy is emptied first, so any rows it brought from the template do not mix
            // with the moved rows.
            GdbUtils.ClearFeatureClass(targetDataset);
            
            var fieldMappingFactory = new FOG.Common.Utilities.Mapping.FogFieldMappingFactory();

            // Fields of the old and new class are paired by name, with converters allowed between
            // them.
            var mappingProvider = fieldMappingFactory.CreateMapperSupportingConverters((ITable)sourceDataset, (ITable)targetDataset).UsingSimpleFieldNameMapping().Value;
            // The edit session is opened directly on the target's workspace, without an editor.
            var workspaceModel = FogWorkspaceEditingOperation.CreateWithoutEditor(GdbUtils.GetWorkspaceByFeatureClass(targetDataset));

            workspaceModel.StartEditing();

            try
            {
                // The row copier uses the name-based mapping and
                // FogKeepGeometryCoordinatesProjector. The filter, id adapter and progress bar are
                // dummy implementations, and the sorting filter always inserts.
                var copyingStrategy = new TableToTableExportCopyingStrategy
                {
                    CopyingStrategy = new FogSimpleRowCopyingStrategy(new MappedRowValueMatchingContext(mappingProvider), new FogKeepGeometryCoordinatesProjector()),
                    RowFilter = new DummySingleRowFilter(),
                    SortingFilter = new FogAlwaysInsertSortingFilter(),
                    IdAdapter = new DummyIdAdapterForExport(),
                    ProgressBar = new FOG.Common.ProgressBars.DummyProgressBar()
                };

                copyingStrategy.InsertNewRows((ITable)sourceDataset, (ITable)targetDataset);
                // Edits are saved only after every row is inserted. Any failure aborts the session
                // and rethrows, leaving the copy as it was after ClearFeatureClass.
                workspaceModel.StopEditing(string.Empty);
            }
            catch
            {
                workspaceModel.AbortEditing();
                throw;
            }
        }
        #endregion

        #region Overrides of ProjectUpdateSubTask

        /// <summary>
        /// This is the key under which this task's entries are grouped in the log.
        /// </summary>
        public override string TaskName
        {
            get
            {
                return FOG.Common.Properties.Resources.UPDATE_TABULAR_DATA_COORDINATE_SYSTEM_TASK_NAME;
            }
        }
        #endregion
    }
}
