/*
 * Turns either a selection from a catalog open dialog or a path string into an
 * ImportedWorkspaceLayer bound to a cached ImportWorkspace. Both entry points first resolve a
 * workspace type and workspace path: the dialog route goes through the nested parser, and the
 * string route goes through the analyzer. The path is then looked up in a static cache shared by
 * every factory instance, and an ImportWorkspace is created and stored only on a miss. The
 * analyzer recognises shapefile, personal geodatabase and file geodatabase workspaces by matching
 * class IDs against a fresh set of their factories, or by asking those factories IsWorkspace.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.esriSystem;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.DataTransfer.Workspaces;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geodatabase;
using System.IO;

namespace FOG.Project.DataTransfer
{
    /// <summary>
    /// Creates the ImportedWorkspace to cache and reuse.  The ImportedWorkspaceLayer objects have local snap-environments.
    /// </summary>
    public class ImportedWorkspaceFactory
    {
        /// <summary>
        /// Static, so every factory instance shares one cache keyed by workspace path. A workspace
        /// cached for a path is returned for that path even to a factory built with a different
        /// project, until Clear is called.
        /// </summary>
        protected static ImportedWorkspaceCache m_workspaceCache = new ImportedWorkspaceCache();
        protected IFogProject m_project;
        /// <summary>
        /// The same analyzer instance is handed to each ExternalDatasetsParser and used by
        /// TrySeparateDatasetName, so type detection matches between the dialog route and the path
        /// route.
        /// </summary>
        protected WorkspaceAnalyzer m_workspaceAnalyzer = new WorkspaceAnalyzer();

        public ImportedWorkspaceFactory(IFogProject project)
        {
            m_project = project;
            m_workspaceAnalyzer = new WorkspaceAnalyzer();
        }

        /// <summary>
        /// Returns the dialog unshown, limited to feature datasets, feature classes and personal
        /// geodatabases; its selection enumeration is the input OpenWorkspaceLayer(IEnumGxObject)
        /// parses.
        /// </summary>
        public virtual IGxDialog GetOpenDialog()
        {
            IGxDialog dialog = CreateMultiselectOpenDialog();
            IGxObjectFilterCollection filters = (IGxObjectFilterCollection)dialog;
            filters.AddFilter(new GxFilterFeatureDatasetsAndFeatureClassesClass(), false);
            filters.AddFilter(new GxFilterPersonalGeodatabasesClass(), false);
            return dialog;
        }

        protected static IGxDialog CreateMultiselectOpenDialog()
        {
            IGxDialog dialog = new GxDialogClass();
            // Several items may be picked at once; the parser adds all datasets it finds but takes
            // the workspace type and path from the first.
            dialog.AllowMultiSelect = true;
            dialog.Title = Resources.CAPTION_CHOOSE_FEATURE_CLASSES;
            return dialog;
        }

        /// <summary>
        /// Returns null when the selection yields no datasets, for example when it is null, empty
        /// or holds only non-dataset objects. Throws when the first dataset's factory is not one of
        /// the supported kinds. Every selected dataset name is passed to the layer together with
        /// the workspace resolved from the first one.
        /// </summary>
        public ImportedWorkspaceLayer OpenWorkspaceLayer(IEnumGxObject enumGxObject)
        {
            var externalDatasetsParser = new ExternalDatasetsParser(m_workspaceAnalyzer);
            externalDatasetsParser.Parse(enumGxObject);
            var datasets = externalDatasetsParser.SelectedTables;
            var workspaceType = externalDatasetsParser.WorkspaceType;
            var workspacePath = externalDatasetsParser.WorkspacePath;
            // This check must come before the type check, because an empty selection also leaves
            // the type Unknown and would otherwise throw instead of returning null.
            if (String.IsNullOrEmpty(workspacePath))
            {
                return null;
            }
            if (workspaceType == ImportWorkspaceType.Unknown)
            {
                throw new FogImportFromWorkspaceException(Resources.ERROR_NOT_SUPPORTED_WORKSPACE_TYPE);
            }
            ImportWorkspace workspace;
            // On a hit, layers opened for the same path share one ImportWorkspace object rather
            // than each building their own.
            if (m_workspaceCache.Contains(workspacePath))
            {
                workspace = m_workspaceCache[workspacePath];
            }
            else
            {
                workspace = new ImportWorkspace(m_project, workspaceType, workspacePath);
                m_workspaceCache.Add(workspacePath, workspace);
            }
            return InstantiateWorkspaceLayer(workspace, datasets);
        }

        protected class ImportedWorkspaceName
        {
            public ImportWorkspaceType Type { get; set; }

            public string WorkspacePath { get; set; }
        }

        /// <summary>
        /// Virtual creation hooks let a subclass substitute its own layer type without changing the
        /// lookup and caching logic.
        /// </summary>
        protected virtual ImportedWorkspaceLayer InstantiateWorkspaceLayer(
            ImportWorkspace workspace,
            IList<IDatasetName> datasets)
        {
            return new ImportedWorkspaceLayer(workspace, datasets);
        }

        protected virtual ImportedWorkspaceLayer InstantiateWorkspaceLayer(ImportWorkspace workspace, string datasetName)
        {
            return new ImportedWorkspaceLayer(workspace, datasetName);
        }

        /// <summary>
        /// A null or empty path returns null. A path that does not exist, or that resolves to no
        /// supported workspace, throws FogImportFromWorkspaceException from the analyzer. Otherwise
        /// datasetName is set only when the path names a feature dataset, and is null in every
        /// other case.
        /// </summary>
        public ImportedWorkspaceLayer OpenWorkspaceLayer(string path)
        {
            ImportedWorkspaceLayer workspaceLayer = null;
            if (!String.IsNullOrEmpty(path))
            {
                string datasetName;
                // The path is passed by ref, so the cache lookup below uses the resolved workspace
                // path. For example, when a.gdb\Roads opens as a feature dataset, path becomes the
                // geodatabase's PathName and datasetName becomes Roads.
                var workspaceType = TrySeparateDatasetName(ref path, out datasetName);

                ImportWorkspace workspace;
                if (m_workspaceCache.Contains(path))
                {
                    workspace = m_workspaceCache[path];
                }
                else
                {
                    workspace = new ImportWorkspace(m_project, workspaceType, path);
                    m_workspaceCache.Add(path, workspace);
                }
                workspaceLayer = InstantiateWorkspaceLayer(workspace, datasetName);
            }
            return workspaceLayer;
        }

        private ImportWorkspaceType TrySeparateDatasetName(ref string workspacePath, out string datasetName)
        {
            return m_workspaceAnalyzer.TrySeparateDatasetName(ref workspacePath, out datasetName);
        }

        /// <summary>
        /// Empties the static cache for all instances; the next open of any path creates a new
        /// ImportWorkspace.
        /// </summary>
        public static void Clear()
        {
            m_workspaceCache.Clear();
        }

        /// <summary>
        /// Collects dataset names from a selection and derives the workspace type and path from the
        /// first one. Call Parse before reading the properties, because each Parse call resets all
        /// three.
        /// </summary>
        private class ExternalDatasetsParser
        {
            private readonly WorkspaceAnalyzer m_workspaceAnalyzer;

            public ExternalDatasetsParser(WorkspaceAnalyzer workspaceAnalyzer)
            {
                m_workspaceAnalyzer = workspaceAnalyzer;
            }

            public string WorkspacePath { get; private set; }

            public IList<IDatasetName> SelectedTables { get; private set; }

            public ImportWorkspaceType WorkspaceType { get; private set; }

            /// <summary>
            /// Afterwards there are two outcomes. Either SelectedTables holds at least one name and
            /// the type and path come from the first, or SelectedTables and WorkspacePath are null
            /// and the type is Unknown.
            /// </summary>
            public void Parse(IEnumGxObject enumGxObject)
            {
                FOGLogger.Log(@"enumGxObject parsing was started", ActiveLoggerFlags.XtraLogging);
                WorkspacePath = null;
                SelectedTables = new List<IDatasetName>();
                WorkspaceType = ImportWorkspaceType.Unknown;
                DoParse(enumGxObject);
                if (SelectedTables.Count > 0)
                {
                    // Only the first dataset decides the type. For example, a selection with a
                    // shapefile first followed by a geodatabase feature class is typed Shapefile.
                    WorkspaceType = DetectWorkspaceType(SelectedTables[0].WorkspaceName.WorkspaceFactory);
                    WorkspacePath = DetectWorkspacePath(WorkspaceType, SelectedTables);
                    FOGLogger.Log(
                        String.Format("Workspace path is '{0}'. {1} datasets were selected", WorkspacePath, SelectedTables.Count),
                        ActiveLoggerFlags.XtraLogging);
                }
                else
                {
                    WorkspaceType = ImportWorkspaceType.Unknown;
                    FOGLogger.Log(@"Workspace was not founded", ActiveLoggerFlags.XtraLogging);
                    SelectedTables = null;
                }
                FOGLogger.Log(@"enumGxObject parsing was completed", ActiveLoggerFlags.XtraLogging);
            }

            /// <summary>
            /// A top-level dataset is added directly. A container with children contributes its
            /// dataset children one level deep only, and nested containers are not entered. An
            /// exception on one top-level object is logged and the loop moves on.
            /// </summary>
            private void DoParse(IEnumGxObject enumGxObject)
            {
                if (enumGxObject == null)
                {
                    return;
                }
                IGxObject gxObject;
                int i = 1;
                // Reading stops at the first null or invalid object, so objects after an invalid
                // one are not examined.
                while ((gxObject = enumGxObject.Next()) != null && gxObject.IsValid)
                {
                    try
                    {
                        FOGLogger.Log(@"GxObject #" + i++, ActiveLoggerFlags.XtraLogging);
                        IGxDataset gxDataset;
                        if ((gxDataset = gxObject as IGxDataset) != null)
                        {
                            SelectedTables.Add(gxDataset.DatasetName);
                            FOGLogger.Log(
                                String.Format("Dataset '{0}' was founded", gxDataset.DatasetName.Name),
                                ActiveLoggerFlags.XtraLogging);
                        }
                        else
                        {
                            IGxObjectContainer container;
                            if ((container = gxObject as IGxObjectContainer) != null && container.HasChildren)
                            {
                                FOGLogger.Log(
                                                                                "GxContainer was founded",
                                                                                ActiveLoggerFlags.XtraLogging);
                                var subEnumGxObject = container.Children;

                                // Inside a plain folder only feature classes are taken, so tables
                                // there are skipped. Inside other containers, such as a
                                // geodatabase or feature dataset, any dataset child is taken.
                                Boolean filterData = container is IGxFolder;

                                if (subEnumGxObject == null)
                                {
                                    return;
                                }

                                IGxObject subGxObject;
                                while ((subGxObject = subEnumGxObject.Next()) != null &&
                                       subGxObject.IsValid)
                                {
                                    // A failure on one child is swallowed without logging so the
                                    // remaining children are still read.
                                    try
                                    {
                                        if ((gxDataset = subGxObject as IGxDataset) != null &&
                                            (!filterData || gxDataset.Type == esriDatasetType.esriDTFeatureClass))
                                        {
                                            SelectedTables.Add(gxDataset.DatasetName);
                                            FOGLogger.Log(
                                                String.Format("Dataset '{0}' was founded", gxDataset.DatasetName.Name),
                                                ActiveLoggerFlags.XtraLogging);
                                        }
                                        else
                                        {
                                            FOGLogger.Log(
                                                @"GxObject is not dataset", ActiveLoggerFlags.XtraLogging);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else
                            {
                                FOGLogger.Log(@"GxObject is not dataset or container", ActiveLoggerFlags.XtraLogging);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        FOGLogger.Log(
                            String.Format("Error '{0}'", ex.Message), ActiveLoggerFlags.XtraLogging);
                    }
                    finally
                    {
                        // Runs in finally, so each top-level object is released whether it was a
                        // dataset, a container or threw.
                        CommonUtils.ReleaseComObject(gxObject);
                    }
                }
                // Rewinds the enumeration so the same selection can be enumerated again after
                // parsing.
                enumGxObject.Reset();
            }

            /// <summary>
            /// Same contract and resulting state as Parse(IEnumGxObject), but the input is already
            /// an enumeration of dataset names.
            /// </summary>
            public void Parse(IEnumDatasetName datasetNames)
            {
                FOGLogger.Log(@"enumGxObject parsing was started", ActiveLoggerFlags.XtraLogging);
                WorkspacePath = null;
                SelectedTables = new List<IDatasetName>();
                WorkspaceType = ImportWorkspaceType.Unknown;
                DoParse(datasetNames);
                if (SelectedTables.Count > 0)
                {
                    WorkspaceType = DetectWorkspaceType(SelectedTables[0].WorkspaceName.WorkspaceFactory);
                    WorkspacePath = DetectWorkspacePath(WorkspaceType, SelectedTables);
                    FOGLogger.Log(
                        String.Format("Workspace path is '{0}'. {1} datasets were selected", WorkspacePath, SelectedTables.Count),
                        ActiveLoggerFlags.XtraLogging);
                }
                else
                {
                    WorkspaceType = ImportWorkspaceType.Unknown;
                    FOGLogger.Log(@"Workspace was not founded", ActiveLoggerFlags.XtraLogging);
                    SelectedTables = null;
                }
                FOGLogger.Log(@"enumGxObject parsing was completed", ActiveLoggerFlags.XtraLogging);
            }

            /// <summary>
            /// Adds every name the enumeration yields, with no type filtering and no container
            /// handling, then rewinds it.
            /// </summary>
            private void DoParse(IEnumDatasetName datasetNames)
            {
                if (datasetNames == null)
                {
                    return;
                }
                IDatasetName datasetName;
                while ((datasetName = datasetNames.Next()) != null)
                {
                    try
                    {
                        SelectedTables.Add(datasetName);
                    }
                    finally
                    {
                        CommonUtils.ReleaseComObject(datasetName);
                    }
                }
                datasetNames.Reset();
            }

            private ImportWorkspaceType DetectWorkspaceType(IWorkspaceFactory workspaceFactory)
            {
                return m_workspaceAnalyzer.DetectWorkspaceType(workspaceFactory);
            }

            private string DetectWorkspacePath(ImportWorkspaceType workspaceType, IList<IDatasetName> selectedNames)
            {
                return m_workspaceAnalyzer.DetectWorkspacePath(workspaceType, selectedNames);
            }
        }

        protected class WorkspaceAnalyzer
        {
            /// <summary>
            /// Compares the GUID string of the given factory's class ID with that of each supported
            /// factory. For example, a file geodatabase factory matches the GDB entry. A null
            /// factory argument would fail on GetClassID.
            /// </summary>
            public virtual ImportWorkspaceType DetectWorkspaceType(IWorkspaceFactory workspaceFactory)
            {
                foreach (var factory in GetSupportedFactories())
                {
                    if (Equals(((IUID)workspaceFactory.GetClassID()).Value, ((IUID)factory.Value.GetClassID()).Value))
                    {
                        return factory.Key;
                    }
                }
                // An unmatched factory returns Unknown, which the callers reject as not
                // supported.
                return ImportWorkspaceType.Unknown;
            }

            /// <summary>
            /// Reads the PathName of the first name's workspace. An empty list would throw here,
            /// and Parse calls this only when at least one table was found.
            /// </summary>
            public virtual string DetectWorkspacePath(ImportWorkspaceType workspaceType, IList<IDatasetName> selectedNames)
            {
                var dataset = selectedNames[0];
                var workspace = dataset.WorkspaceName;
                return (string)workspace.PathName;
            }

            /// <summary>
            /// Works in three stages. First the path must exist on disk. Next, if any supported
            /// factory accepts the path itself as a workspace, its type is returned with the path
            /// unchanged and datasetName null. Finally, the path is opened as a dataset through
            /// geoprocessing utilities; if that dataset's workspace type is supported,
            /// workspacePath is replaced by the workspace's PathName. Anything else throws
            /// FogImportFromWorkspaceException.
            /// </summary>
            public virtual ImportWorkspaceType TrySeparateDatasetName(ref string workspacePath, out string datasetName)
            {
                // A path that does not exist on disk is rejected before any factory is created; a
                // dataset inside a geodatabase is checked by the geodatabase's file or ".gdb" folder.
                string container = Path.GetDirectoryName(workspacePath);
                // For example, a.gdb\Roads passes even though Roads is neither a file nor a
                // directory, because its parent is a directory ending in .gdb.
                if (!File.Exists(workspacePath) &&
                    !Directory.Exists(workspacePath) &&
                    !File.Exists(container) &&
                    !(Directory.Exists(container) && string.Equals(Path.GetExtension(container), ".gdb", StringComparison.OrdinalIgnoreCase)))
                    throw new FogImportFromWorkspaceException(Resources.INVALID_PATH_WARNING);

                var factories = GetSupportedFactories();
                try
                {
                    // Assigned first so the out parameter is already null when the factory loop
                    // returns early.
                    datasetName = null;
                    foreach (var factory in factories)
                        if (factory.Value.IsWorkspace(workspacePath))
                            return factory.Key;

                    var gpUtils = new GPUtilitiesClass();
                    var dataset = gpUtils.OpenDatasetFromLocation(workspacePath);
                    if (dataset != null)
                    {
                        var workspaceType = DetectWorkspaceType(dataset.Workspace.WorkspaceFactory);
                        if (workspaceType != ImportWorkspaceType.Unknown)
                        {
                            // Only a feature dataset yields a datasetName, taken from the last
                            // path segment. For a feature class, the path still becomes the
                            // workspace path and datasetName stays null.
                            if (dataset.Type == esriDatasetType.esriDTFeatureDataset)
                                datasetName = Path.GetFileName(workspacePath);

                            workspacePath = dataset.Workspace.PathName;

                            return workspaceType;
                        }
                    }
                    throw new FogImportFromWorkspaceException(Resources.ERROR_NOT_SUPPORTED_WORKSPACE_TYPE);
                }
                finally
                {
                    // Runs in finally, so the factories created by this call are released whether
                    // a type is returned or an exception is thrown.
                    foreach (var factory in factories)
                        CommonUtils.ReleaseComObject(factory.Value);
                }
            }

            /// <summary>
            /// Creates new factory instances by ProgID on each call, so each caller gets its own
            /// set. Only these three types can be recognised; anything else ends as Unknown or as
            /// an unsupported-type exception.
            /// </summary>
            protected virtual Dictionary<ImportWorkspaceType, IWorkspaceFactory> GetSupportedFactories()
            {
                return new Dictionary<ImportWorkspaceType, IWorkspaceFactory>
                           {
                               {
                                   ImportWorkspaceType.Shapefile,
                                   (IWorkspaceFactory)
                                   Activator.CreateInstance(Type.GetTypeFromProgID(@"esriDataSourcesFile.ShapefileWorkspaceFactory"))
                                   },
                               {
                                   ImportWorkspaceType.MDB,
                                   (IWorkspaceFactory)
                                   Activator.CreateInstance(Type.GetTypeFromProgID(@"esriDataSourcesGDB.AccessWorkspaceFactory"))
                                   },
                               {
                                   ImportWorkspaceType.GDB,
                                   (IWorkspaceFactory)
                                   Activator.CreateInstance(Type.GetTypeFromProgID(@"esriDataSourcesGDB.FileGDBWorkspaceFactory"))
                                   }
                           };
            }
        }
    }
}
