/*
 * Coordinates importing a He7 native object model into the project structure, either from a file
 * path or from a model the caller already holds. The file-based path can hide map layers and drop
 * spatial indices, then opens the model, runs the import, cleans group assignments and rebuilds
 * the indices; afterwards it restores layer visibility and refreshes the view. The core,
 * DoImportFromModel, wraps every section importer and the connection-line building in one
 * workspace edit operation that is aborted on any exception. Each stage gets a weighted share of
 * one progress bar through CreateShareCoverer, and a single postponed-deleting task gathers
 * deletions across importers until all of them have run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Structure;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal class ImportFromHe7NativeManager
    {
        private readonly IFogProject m_project;
        /// <summary>
        /// Passed to every import context this manager creates; importers queue deletions into it,
        /// and DeleteAll executes them after the last importer finishes.
        /// </summary>
        private readonly IFogPostponedDeletingTask m_deletingTask;

        public IFogProgressBar ProgressDialog { get; set; }
        /// <summary>
        /// When true, the file-based import disposes the model it opened; ImportFromHeNativeModel
        /// never disposes the caller's model.
        /// </summary>
        protected bool OwnsNativeModel { get; set; }

        public ImportFromHe7NativeManager(IFogProject project)
        {
            m_project = project;
            m_deletingTask = new FogPostponedDeletingTask();
            OwnsNativeModel = true;
        }

        private IFogStructure Structure
        {
            get { return m_project.Structure; }
        }

        /// <summary>
        /// Works on a model the caller already holds, so no layers are hidden, no spatial index is
        /// touched and no group-assignment cleanup runs; the single weight of 25 gives the one
        /// share the whole bar.
        /// </summary>
        public IFogSimpleMessages ImportFromHeNativeModel(IHe7NativeObjectModel objectModel,
            ImportFromHe7NativeOptions importOptions)
        {
            // A DummyProgressBar is used when none is assigned, so later stages can report
            // progress without null checks.
            var progressDialog = ProgressDialog ?? new DummyProgressBar();
            progressDialog.PrepareWeightedTaskSharing(25);
            var resultMessages = new FogSimpleMessages();
            using (var sharedProgressDialog = progressDialog.CreateShareCoverer())
            {
                var importResultMessages = DoImportFromModel(importOptions, objectModel, sharedProgressDialog);
                resultMessages.AddMessages(importResultMessages);
            }

            return resultMessages;
        }
        
        public IFogSimpleMessages Import(string filePath, ImportFromHe7NativeOptions importOptions, bool updateSpatialIndex)
        {
            var progressDialog = ProgressDialog ?? new DummyProgressBar();
            // Weights follow the order of the CreateShareCoverer calls below: 1 for dropping
            // indices, 30 for the import, 1 for group cleanup and 1 for rebuilding indices;
            // without index handling only import (30) and cleanup (1) remain.
            if (updateSpatialIndex)
            {
                progressDialog.PrepareWeightedTaskSharing(1, 30, 1, 1);
            }
            else
            {
                progressDialog.PrepareWeightedTaskSharing(30, 1);
            }

            IFogSimpleMessages resultMessages;

            // Keyed by position in layersOnMap so the finally block can restore each layer's
            // visibility at the same index.
            var visibleStates = new Dictionary<int, bool>();
            var map =  ((IMxDocument)m_project.Structure.Application.Document).FocusMap;
            var layersOnMap = new ApplicationContext(m_project.Structure.Application).GetMapContext(map).GetLayers(ArcMapLayerType.FeatureLayer | ArcMapLayerType.RasterLayer).ToList();

            // hide map layers adjusting index
            if (updateSpatialIndex)
            {
                // Each layer's visibility is recorded before it is hidden, so only layers that
                // were visible reappear afterwards.
                for (int layerIndex = 0; layerIndex < layersOnMap.Count; layerIndex++)
                {
                    visibleStates.Add(layerIndex, layersOnMap[layerIndex].Visible);
                    layersOnMap[layerIndex].Visible = false;
                }
            }

            try
            {
                // Computed once, before any index is dropped, so the same feature classes are
                // dropped and later rebuilt.
                var featureClasses = GetFeatureClassesToImportInto(importOptions);

                if (updateSpatialIndex)
                {
                    using (var sharedProgressDialog = progressDialog.CreateShareCoverer())
                    {
                        DeleteSpatialIndices(sharedProgressDialog, featureClasses);
                    }
                }

                using (var sharedProgressDialog = progressDialog.CreateShareCoverer())
                {
                    resultMessages = Import(filePath, importOptions, sharedProgressDialog);
                }

                using (var sharedProgressDialog = progressDialog.CreateShareCoverer())
                {
                    var realGroupAssignmentsCleaner = new He7GroupAssignmentsCleaner(Structure);
                    // Runs after the edit operation of the import has finished and takes its own
                    // progress share.
                    realGroupAssignmentsCleaner.CleanGroupAssignments(sharedProgressDialog);
                }

                if (updateSpatialIndex)
                {
                    using (var sharedProgressDialog = progressDialog.CreateShareCoverer())
                    {
                        UpdateSpatialIndices(sharedProgressDialog, featureClasses);
                    }
                }
            }
            finally
            {
                // Restoration runs even when the import throws; visibleStates is filled only when
                // updateSpatialIndex is true, which matches this guard.
                if (updateSpatialIndex)
                {
                    for (int layerIndex = 0; layerIndex < layersOnMap.Count; layerIndex++)
                    {
                        layersOnMap[layerIndex].Visible = visibleStates[layerIndex];
                    }
                }
                
                // The active view is refreshed and the table of contents updated so the imported
                // features and restored visibility are displayed.
                ApplicationContext applicationContext = new ApplicationContext(m_project.ConfigurationManager.Application);
                applicationContext.ActiveView.Refresh();
                ((IMxDocument) applicationContext.Document).UpdateContents();
            }

            return resultMessages;
        }

        /// <summary>
        /// Paired with UpdateSpatialIndices: the indices dropped here for the target feature
        /// classes are rebuilt once import and cleanup are done.
        /// </summary>
        private void DeleteSpatialIndices(IFogProgressBar progressBar, IList<IFeatureClass> featureClasses)
        {
            progressBar.Initialize(FOG.Common.Properties.Resources.SPATIAL_INDEX_ADJUSTMENT, 1);
            new FogSpatialIndexOptimizer
            {
                Context = new ApplicationContext(m_project.ConfigurationManager.Application),
                ExtentCalculationSampleDatasetSize = int.MaxValue, // a high number, since only the features to import will be updated 
                ProgressBar = progressBar, 
            }
                .DropModelSpatialIndex(Structure, featureClasses);
        }

        private void UpdateSpatialIndices(IFogProgressBar progressBar, IList<IFeatureClass> featureClasses)
        {
            progressBar.Initialize(FOG.Common.Properties.Resources.SPATIAL_INDEX_ADJUSTMENT, 1);
            new FogSpatialIndexOptimizer
            {
                Context = new ApplicationContext(m_project.ConfigurationManager.Application),
                ExtentCalculationSampleDatasetSize = int.MaxValue, // a high number, since only the features to import will be updated 
                ProgressBar = progressBar, 
            }
                .UpdateModelSpatialIndex2(Structure, featureClasses);
        }

        /// <summary>
        /// Splits its share 1:5 between opening the file and importing; the finally block disposes
        /// the model only when OwnsNativeModel is set and opening returned a model.
        /// </summary>
        IFogSimpleMessages Import(string filePath, ImportFromHe7NativeOptions importOptions, IFogProgressBar progressDialog)
        {
            progressDialog.PrepareWeightedTaskSharing(1, 5);
            var resultMessages = new FogSimpleMessages();

            IHe7NativeObjectModel objectModel = null;
            try
            {
                using (var delegateProgressBar = progressDialog.CreateShareCoverer())
                {
                    objectModel = OpenObjectModelForImport(filePath, delegateProgressBar);
                }

                using (var delegateProgressBar = progressDialog.CreateShareCoverer())
                {
                    var importResultMessages = DoImportFromModel(importOptions, objectModel, delegateProgressBar);
                    resultMessages.AddMessages(importResultMessages);
                }
            }
            finally
            {
                if (OwnsNativeModel && objectModel != null)
                {
                    objectModel.Dispose();
                }
            }

            return resultMessages;
        }

        private IHe7NativeObjectModel OpenObjectModelForImport(string filePath, IFogProgressBar delegateProgressBar)
        {
            delegateProgressBar.Initialize(Resources.OPENING_HE_MODEL, 1);
            return GetObjectModel(filePath);
        }

        /// <summary>
        /// Splits its share 10:1 between running the section importers and building connection
        /// lines.
        /// </summary>
        private IFogSimpleMessages DoImportFromModel(ImportFromHe7NativeOptions importOptions, IHe7NativeObjectModel objectModel, IFogProgressBar progressDialog)
        {
            progressDialog.PrepareWeightedTaskSharing(10, 1);

            IFogSimpleMessages resultMessages;
            // Everything from StartEditing to StopEditing forms one edit operation; any exception,
            // including a failed connection-line build, aborts it and is rethrown.
            var editing = FogWorkspaceEditingOperation.Create(Structure.Workspace);
            try
            {
                editing.StartEditing();
                ImportStatus importstatus;
                using (var sharedProgressDialog = progressDialog.CreateShareCoverer())
                {
                    importstatus = ImportViaImporters(importOptions, objectModel, sharedProgressDialog);
                    resultMessages = importstatus.Messages;
                }

                // The share is opened only to advance the outer bar; the message is set on the
                // parent bar directly.
                using (progressDialog.CreateShareCoverer())
                {
                    progressDialog.Message = Resources.CREATE_CONNECTION_LINES;
                    var connectionLinerBuilder = new He7ConnectionLineBuilder(Structure);
                    try
                    {
                        // Connection lines are built for the source objects modified in this run
                        // and then refreshed for target objects, both taken from the importers'
                        // ModifiedElements map.
                        connectionLinerBuilder.BuildForSourceObjects(importstatus.ModifiedElements);
                        connectionLinerBuilder.UpdateConnectionsForTargetObjects(importstatus.ModifiedElements);
                    }
                    catch (ConnectionWriterException ex)
                    {
                        throw new FogExportImportException(Resources.FAILED_TO_BUILD_CONNECTION_LINES, ex);
                    }
                }

                editing.StopEditing(Resources.IMPORT_FROM_HE7_NATIVE);
            }
            catch
            {
                editing.AbortEditing();
                throw;
            }

            // After a successful edit, the project description is filled from the model's
            // Kommentar variable only when it is empty; a model that is not an ExtranSystem yields
            // null and leaves the description unchanged.
            if (String.IsNullOrEmpty(m_project.Metadata.Description))
            {
                var description = (objectModel.NativeObjectModel as ExtranSystem)?.GetVariable("Kommentar");
                if (!String.IsNullOrEmpty(description) && description != m_project.Metadata.Description)
                {
                    m_project.Metadata.SetValue("Description", description);
                    m_project.Metadata.Update(true);
                }
            }
            return resultMessages;
        }

        /// <summary>
        /// Builds throwaway importers from the same enabled options to learn their target elements,
        /// skips those without a feature class, and unconditionally adds the connection-line class
        /// because those lines are rebuilt after the import.
        /// </summary>
        private IList<IFeatureClass> GetFeatureClassesToImportInto(ImportFromHe7NativeOptions importOptions)
        {
            var result = new List<IFeatureClass>();
            using (var context = new He7NativeImportContext
            {
                ImportOptions = importOptions,
                DeletingTask = m_deletingTask
            })
            {
                var importers = CollectImporters(context);
                result.AddRange(
                    importers
                    .Where(importer => importer.ElementToImportInto != null && importer.ElementToImportInto.ESRIFeatureClass != null)
                    .Select(importer => importer.ElementToImportInto.ESRIFeatureClass));
            }

            result.Add(Structure["ConnectionLine"].ESRIFeatureClass);
            return result;
        }

        /// <summary>
        /// Runs in three weighted phases: size estimation (1), manhole caching (1) and the actual
        /// import (20).
        /// </summary>
        private ImportStatus ImportViaImporters(ImportFromHe7NativeOptions importOptions, IHe7NativeObjectModel objectModel, IFogProgressBar progressDialog)
        {
            progressDialog.PrepareWeightedTaskSharing(1, 1, 20);

            var result = new ImportStatus();
            // Holds each importer's cumulative estimate; for example, estimates 5, 3 and 7 give
            // end positions 5, 8 and 15, which are later compared with the bar position.
            var estimatedPositionsOfSections = new Dictionary<IHe7NativeSectionImporter, int>();

            IManholeCoordinateLocator manholeCoordinateLocator = null;

            using (var context = new He7NativeImportContext
            {
                ImportOptions = importOptions,
                DeletingTask = m_deletingTask
            })
            {
                List<IHe7NativeSectionImporter> importers;
                int totalEstimate = 0;
                using (var delegateProgressBar = progressDialog.CreateShareCoverer())
                {
                    delegateProgressBar.Initialize(Resources.ESTIMATING_IMPORT_SIZE, 1);
                    importers = CollectImporters(context);
                    foreach (var importer in importers)
                    {
                        totalEstimate += importer.EstimateProgressStepsRequired(objectModel);
                        estimatedPositionsOfSections[importer] = totalEstimate;
                    }

                    delegateProgressBar.Step();
                    context.SourceExtent = objectModel.GetDomainExtent();
                }

                using (var delegateProgressBar = progressDialog.CreateShareCoverer())
                {
                    delegateProgressBar.Initialize(Resources.CACHING_EXISTING_MANHOLE_COORDINATES, 1);

                    // The manhole layer is read only when at least one importer implements
                    // IHe7NativeManholeLocatorUser.
                    if (importers.Any(importer => importer is IHe7NativeManholeLocatorUser))
                    {
                        var locator = new He7ManholeCoordinatesLocator(Structure);
                        locator.CacheManholeCoordinates();
                        manholeCoordinateLocator = locator;
                    }

                    delegateProgressBar.Step();
                }

                using (var delegateProgressBar = progressDialog.CreateShareCoverer())
                {
                    // Two extra steps cover the Step just below and the one after the deletions;
                    // estimates totalling 15 give a range of 17.
                    delegateProgressBar.Initialize(string.Empty, totalEstimate + 2);
                    delegateProgressBar.Step();

                    // All clearing runs in its own loop before the first Import call, so no
                    // importer's clear happens after another importer has written.
                    foreach (var importer in importers)
                    {
                        importer.ClearTablesForReplaceMode(objectModel);
                    }

                    foreach (var importer in importers)
                    {
                        importer.ProgressDialog = delegateProgressBar;

                        var manholeLocatorUser = importer as IHe7NativeManholeLocatorUser;
                        if (manholeLocatorUser != null)
                        {
                            manholeLocatorUser.ManholeCoordinateLocator = manholeCoordinateLocator;
                        }

                        delegateProgressBar.Message = importer.Name + @" ...";
                        // Each importer appends the IDs it wrote; when several importers target
                        // the same element, their ID lists are concatenated rather than replaced.
                        var modifiedElementsIds = new List<string>();
                        var importerMessages = importer.Import(objectModel, modifiedElementsIds);
                        result.Messages.AddMessages(importerMessages);
                        var importedElementType = importer.ElementToImportInto;
                        if (importedElementType != null)
                        {
                            IEnumerable<string> existingIds;
                            result.ModifiedElements[importedElementType] =
                                result.ModifiedElements.TryGetValue(importedElementType, out existingIds)
                                    ? existingIds.Concat(modifiedElementsIds).ToArray()
                                    : modifiedElementsIds.ToArray();
                        }

                        // Diagnostic only: with an end estimate of 8 and a bar position of 19, 8 <
                        // 9 holds and a trace line is written, with nothing else changed.
                        if (estimatedPositionsOfSections[importer] < delegateProgressBar.Position - 10)
                        {
                            Trace.WriteLine("Importer reported too optimistic estimations");
                        }
                    }

                    // Deletions queued by all importers are executed together after the last
                    // import.
                    m_deletingTask.DeleteAll(Structure);
                    delegateProgressBar.Step();
                }
            }

            return result;
        }

        /// <summary>
        /// Creates one importer per enabled converter option by reflection, passing the structure
        /// as the only constructor argument; the list order follows EnabledConverterOptions and
        /// sets the import order.
        /// </summary>
        private List<IHe7NativeSectionImporter> CollectImporters(IHe7NativeImportContext context)
        {
            var importers = new List<IHe7NativeSectionImporter>();
            foreach (var converterOptions in context.EnabledConverterOptions)
            {
                var importer = (IHe7NativeSectionImporter)Activator.CreateInstance(converterOptions.SectionConverterType, new object[] { Structure });
                importer.Context = context;
                importers.Add(importer);
                importer.Options = converterOptions;
            }
            return importers;
        }


        /// <summary>
        /// Collects messages from all importers and, per target element, the IDs modified in this
        /// run, which the connection-line builder then uses.
        /// </summary>
        private class ImportStatus
        {
            public ImportStatus()
            {
                ModifiedElements = new Dictionary<IFogElement, IEnumerable<string>>();
                Messages = new FogSimpleMessages();
            }

            public IFogSimpleMessages Messages { get; private set; }

            public IDictionary<IFogElement, IEnumerable<string>> ModifiedElements { get; private set; }
        }

        /// <summary>
        /// Any failure while opening becomes a FogExportImportException with the open-failure
        /// message, and the original exception is kept as its inner exception.
        /// </summary>
        private IHe7NativeObjectModel GetObjectModel(string filePath)
        {
            try
            {
                return OpenExistingObjectModel(filePath);
            }
            catch (Exception ex)
            {
                throw new FogExportImportException(Resources.CANT_OPEN_HE7_DATABASE, ex);
            }
        }

        /// <summary>
        /// Subclasses may override
        /// </summary>
        protected virtual IHe7NativeObjectModel OpenExistingObjectModel(string datasetPath)
        {
            var result = new He7NativeObjectModel();
            ((IHe7NativeObjectDatabase)result).Load(datasetPath, null);
            return result;
        }
    }
}
