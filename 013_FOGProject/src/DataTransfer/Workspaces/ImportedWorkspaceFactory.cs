/*
 * Turns a user selection into an ImportedWorkspaceLayer backed by a shared ImportWorkspace. The
 * selection can be catalog items from a multi-select dialog, a filesystem path, or a map feature
 * layer. A static cache keyed by workspace path is shared by all factory instances, so repeated
 * selections from the same workspace reuse one ImportWorkspace, and the static Clear empties it
 * for everyone. For catalog items, ExternalDatasetsParser checks Excel file names, gathers dataset
 * names and asks WorkspaceAnalyzer for the workspace type and path of the first name. For a plain
 * path, WorkspaceAnalyzer checks that it exists and tries each supported workspace factory. If
 * none matches, it falls back to geoprocessing utilities to open a dataset and find its enclosing
 * workspace.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessing;

using Evdania.Logger;

using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer.Workspaces
{
    public class ImportedWorkspaceFactory
    {
        /// <summary>
        /// The cache key is the path alone, so a workspace found here keeps the project it was
        /// first created with.
        /// </summary>
        protected static ImportedWorkspaceCache m_workspaceCache = new ImportedWorkspaceCache();

        protected WorkspaceAnalyzer m_workspaceAnalyzer;

        protected FOG.Interfaces.IFogProject m_project;

        public ImportedWorkspaceFactory(FOG.Interfaces.IFogProject project)
        {
            m_project = project;
            m_workspaceAnalyzer = new WorkspaceAnalyzer();
        }

        /// <summary>
        /// Virtual so that subclasses can offer other filters. The base dialog filters for feature
        /// datasets and feature classes, and for personal geodatabases.
        /// </summary>
        public virtual IGxDialog GetOpenDialog()
        {
            IGxDialog dialog = CreateMultiselectOpenDialog();
            var dialogFilter = (ESRI.ArcGIS.Catalog.IGxObjectFilterCollection)dialog;
            dialogFilter.AddFilter(new ESRI.ArcGIS.Catalog.GxFilterFeatureDatasetsAndFeatureClassesClass(), false);
            dialogFilter.AddFilter(new ESRI.ArcGIS.Catalog.GxFilterPersonalGeodatabasesClass(), false);
            return dialog;
        }

        protected static IGxDialog CreateMultiselectOpenDialog()
        {
            IGxDialog dialog = new GxDialogClass();
            dialog.AllowMultiSelect = true;
            dialog.Title = Common.Properties.Resources.CAPTION_CHOOSE_FEATURE_CLASSES;
            return dialog;
        }

        /// <summary>
        /// Returns null when the selection yields no datasets, because the parser then leaves
        /// WorkspacePath null. That check comes before the type check, so an empty selection never
        /// reaches the exception below.
        /// </summary>
        public ImportedWorkspaceLayer OpenWorkspaceLayer(ESRI.ArcGIS.Catalog.IEnumGxObject enumGxObject)
        {
            ExternalDatasetsParser builder = new ExternalDatasetsParser(m_workspaceAnalyzer);
            builder.Parse(enumGxObject);

            IList<IDatasetName> sdeNodes = builder.SelectedTables;
            ImportWorkspaceType workspaceType = builder.WorkspaceType;
            string workspacePath = builder.WorkspacePath;

            if (string.IsNullOrEmpty(workspacePath))
            {
                return null;
            }
            // The type is Unknown only if the analyzer reports it for the first collected dataset.
            // It is never Unknown from an empty selection, which returned above.
            if (workspaceType == ImportWorkspaceType.Unknown)
            {
                throw new FogImportFromWorkspaceException(Common.Properties.Resources.ERROR_NOT_SUPPORTED_WORKSPACE_TYPE);
            }
            ImportWorkspace workspace;
            // When the path is already cached, the new layer shares the cached workspace, and this
            // call creates no new one.
            if (m_workspaceCache.Contains(workspacePath))
            {
                workspace = m_workspaceCache[workspacePath];
            }
            else
            {
                workspace = new ImportWorkspace(m_project, workspaceType, workspacePath);
                m_workspaceCache.Add(workspacePath, workspace);
            }
            return InstantiateWorkspaceLayer(workspace, sdeNodes);
        }


        /// <summary>
        /// Virtual factory hooks so that subclasses can return derived layer types for a list of
        /// datasets or a single dataset name.
        /// </summary>
        protected virtual ImportedWorkspaceLayer InstantiateWorkspaceLayer(ImportWorkspace workspace, IList<IDatasetName> datasets)
        {
            return new ImportedWorkspaceLayer(workspace, datasets);
        }

        protected virtual ImportedWorkspaceLayer InstantiateWorkspaceLayer(ImportWorkspace workspace, string datasetName)
        {
            return new ImportedWorkspaceLayer(workspace, datasetName);
        }

        /// <summary>
        /// Returns null for a null or empty path. For a path that does not exist or has no
        /// supported workspace type, TrySeparateDatasetName throws FogImportFromWorkspaceException.
        /// </summary>
        public ImportedWorkspaceLayer OpenWorkspaceLayer(string path)
        {
            ImportedWorkspaceLayer workspaceLayer = null;
            if (!string.IsNullOrEmpty(path))
            {
                string datasetName;
                // The path may be rewritten to the enclosing workspace path. For a feature dataset
                // "X" opened via ".../city.gdb/X", the path becomes the geodatabase's workspace
                // path and datasetName becomes "X". When the path is itself a workspace,
                // datasetName stays null.
                ImportWorkspaceType workspaceType = TrySeparateDatasetName(ref path, out datasetName);
                ImportWorkspace workspace;
                // The cache lookup uses the rewritten path, so different datasets of one
                // geodatabase share one workspace.
                if (m_workspaceCache.Contains(path))
                {
                    workspace = m_workspaceCache[path];
                }
                else
                {
                    m_workspaceCache.Add(path, workspace = new ImportWorkspace(m_project, workspaceType, path));
                }
                workspaceLayer = InstantiateWorkspaceLayer(workspace, datasetName);
            }
            return workspaceLayer;
        }

        /// <summary>
        /// Unlike the other overloads, this one always builds a new workspace from the layer. It
        /// replaces any cached entry for the same folder, and that Remove clears the old workspace
        /// first.
        /// </summary>
        public ImportedWorkspaceLayer OpenWorkspaceLayer(ESRI.ArcGIS.Carto.IFeatureLayer featureLayer)
        {
            ImportedWorkspaceLayer workspaceLayer = null;
            if (featureLayer != null)
            {
                // The key is the layer's workspace PathName, which matches how the path overloads
                // key geodatabase workspaces.
                string folder = ((IDataset)featureLayer.FeatureClass).Workspace.PathName;
                ImportWorkspace workspace = new ImportWorkspace(m_project, featureLayer, folder);
                if (m_workspaceCache.Contains(folder))
                {
                    m_workspaceCache.Remove(folder);
                }
                m_workspaceCache.Add(folder, workspace);
                IDataset dataset = (IDataset)featureLayer.FeatureClass;
                workspaceLayer = InstantiateWorkspaceLayer(workspace, dataset.Name);
            }
            return workspaceLayer;
        }

        private ImportWorkspaceType TrySeparateDatasetName(ref string workspacePath, out string datasetName)
        {
            return m_workspaceAnalyzer.TrySeparateDatasetName(ref workspacePath, out datasetName);
        }

        /// <summary>
        /// Static, so it clears every cached workspace for all factory instances at once.
        /// </summary>
        public static void Clear()
        {
            m_workspaceCache.Clear();
        }

        protected class ImportedWorkspaceName
        {
            public ImportWorkspaceType Type { get; set; }

            public string WorkspacePath { get; set; }
        }

        /// <summary>
        /// Rejects a selection that contains an Excel file whose name starts with "~", throwing
        /// FogValidationException with that path.
        /// </summary>
        private class ExternalDatasetsValidator
        {
            public void Validate(ESRI.ArcGIS.Catalog.IEnumGxObject enumGxObject)
            {
                foreach (string path in GetSelectedExcelTables(enumGxObject))
                {
                    if (new System.IO.FileInfo(path).Name.StartsWith("~"))
                    {
                        throw new FogValidationException(string.Format(Common.Properties.Resources.FILE_IS_NOT_A_VALID_EXCEL_FILE, path));
                    }
                }
            }

            /// <summary>
            /// Only full names ending exactly in ".xlsx" or ".xls" are collected, and the
            /// comparison is case-sensitive. The enumeration is reset afterwards so that the parser
            /// can walk it again from the start.
            /// </summary>
            private IList<String> GetSelectedExcelTables(ESRI.ArcGIS.Catalog.IEnumGxObject enumGxObject)
            {
                IList<String> excelNames = new List<String>();
                if (enumGxObject == null) return excelNames;
                // The walk stops at the first null or invalid node, so any items after an invalid
                // one are not examined.
                for (var sdeNode = enumGxObject.Next(); sdeNode != null && sdeNode.IsValid; sdeNode = enumGxObject.Next())
                {
                    string nodeName = sdeNode.FullName;
                    if (nodeName.EndsWith(".xlsx") || nodeName.EndsWith(".xls"))
                    {
                        excelNames.Add(nodeName);
                    }
                }
                enumGxObject.Reset();
                return excelNames;
            }
        }

        /// <summary>
        /// Collects the dataset names from one selection and records the workspace type and path of
        /// the first. The results stay readable through the properties until the next Parse call.
        /// </summary>
        private class ExternalDatasetsParser
        {
            private readonly WorkspaceAnalyzer m_workspaceAnalyzer;
            private readonly ExternalDatasetsValidator m_externalDatasetsValidator;
            public ExternalDatasetsParser(WorkspaceAnalyzer workspaceAnalyzer)
            {
                m_workspaceAnalyzer = workspaceAnalyzer;
                m_externalDatasetsValidator = new ExternalDatasetsValidator();
            }

            public string WorkspacePath
            {
                get; private set;
            }
            public IList<IDatasetName> SelectedTables { get; private set; }

            public ImportWorkspaceType WorkspaceType { get; private set; }

            /// <summary>
            /// State is reset first, so each call reflects only the current selection. Validation
            /// runs before collection, so a bad Excel name throws with nothing collected.
            /// </summary>
            public void Parse(ESRI.ArcGIS.Catalog.IEnumGxObject enumGxObject)
            {
                WorkspacePath = null;
                SelectedTables = new List<IDatasetName>();
                WorkspaceType = ImportWorkspaceType.Unknown;
                m_externalDatasetsValidator.Validate(enumGxObject);
                DoParse(enumGxObject);
                // Type and path come from the first collected name only. If the selection spans
                // two workspaces, every name is still kept, but the path is the first one's.
                if (SelectedTables.Count > 0)
                {
                    WorkspaceType = DetectWorkspaceType(SelectedTables.First().WorkspaceName.WorkspaceFactory);
                    WorkspacePath = DetectWorkspacePath(WorkspaceType, SelectedTables);
                }
                else
                {
                    WorkspaceType = ImportWorkspaceType.Unknown;
                    // An empty result is reported as a null list rather than an empty one.
                    SelectedTables = null;
                }
            }

            /// <summary>
            /// This attribute lets the catch below also receive corrupted-state exceptions, such as
            /// access violations raised inside COM calls, which .NET 4 and later otherwise do not
            /// deliver to managed catch blocks.
            /// </summary>
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            private void DoParse(ESRI.ArcGIS.Catalog.IEnumGxObject enumGxObject)
            {
                if (enumGxObject == null) return;
                for (var sdeNode = enumGxObject.Next(); sdeNode != null && sdeNode.IsValid; sdeNode = enumGxObject.Next())
                {
                    try
                    {
                        // A node that is a dataset is taken as is. A container is expanded one
                        // level: inside a folder only feature classes are taken, while inside any
                        // other container, such as a geodatabase, every child dataset is taken.
                        var gxDataset = sdeNode as ESRI.ArcGIS.Catalog.IGxDataset;
                        if (gxDataset != null)
                        {
                            SelectedTables.Add(gxDataset.DatasetName);
                        }
                        else
                        {
                            var container = sdeNode as ESRI.ArcGIS.Catalog.IGxObjectContainer;
                            if (container != null && container.HasChildren)
                            {
                                ESRI.ArcGIS.Catalog.IEnumGxObject children = container.Children;
                                bool isDirectory = container is ESRI.ArcGIS.Catalog.IGxFolder;
                                if (children == null) return;
                                for (var child = children.Next(); child != null && child.IsValid; child = children.Next())
                                {
                                    // A child that fails is skipped without logging, and the
                                    // remaining children are still examined.
                                    try
                                    {
                                        gxDataset = child as ESRI.ArcGIS.Catalog.IGxDataset;
                                        if (gxDataset != null)
                                        {
                                            if (!isDirectory || gxDataset.Type == esriDatasetType.esriDTFeatureClass)
                                            {
                                                SelectedTables.Add(gxDataset.DatasetName);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        Logger.Log.Error(ex.ToString());
                        //Invalid sde nodes are skipped
                    }
                    finally
                    {
                        //this is necessary to avoid lock of shp files after de-import
                        CommonUtils.ReleaseComObject(sdeNode);
                    }
                }
                // Reset leaves the enumeration reusable by the caller after this walk.
                enumGxObject.Reset();
            }

            /// <summary>
            /// Mirrors the catalog-item overload but skips the Excel validation. Every name in the
            /// enumeration is taken without filtering.
            /// </summary>
            public void Parse(ESRI.ArcGIS.Geodatabase.IEnumDatasetName datasetNames)
            {
                WorkspacePath = null;
                SelectedTables = new List<IDatasetName>();
                WorkspaceType = ImportWorkspaceType.Unknown;
                DoParse(datasetNames);
                if (SelectedTables.Count > 0)
                {
                    WorkspaceType = DetectWorkspaceType(SelectedTables.First().WorkspaceName.WorkspaceFactory);
                    WorkspacePath = DetectWorkspacePath(WorkspaceType, SelectedTables);
                }
                else
                {
                    WorkspaceType = ImportWorkspaceType.Unknown;
                    SelectedTables = null;
                }
            }

            private void DoParse(ESRI.ArcGIS.Geodatabase.IEnumDatasetName datasetNames)
            {
                if (datasetNames == null) return;
                for (var datasetName = datasetNames.Next(); datasetName != null; datasetName = datasetNames.Next())
                {
                    try
                    {
                        SelectedTables.Add(datasetName);
                    }
                    finally
                    {
                        //this is necessary to avoid lock of shp files after de-import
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

        /// <summary>
        /// Detects workspace types and paths through the supported workspace factories. Its members
        /// are virtual so that subclasses can change detection.
        /// </summary>
        protected class WorkspaceAnalyzer
        {
            /// <summary>
            /// Whether the path is an existing file or directory, or a dataset inside a
            /// geodatabase whose file or ".gdb" directory exists.
            /// </summary>
            protected static bool IsExistingPathOrGeodatabaseDataset(string workspacePath)
            {
                // For "C:\data\city.gdb\Roads", the container is "C:\data\city.gdb". The path
                // passes because that is a directory with a ".gdb" extension, even though "Roads"
                // is not itself a filesystem entry.
                string container = System.IO.Path.GetDirectoryName(workspacePath);
                return FileSystemContext.Default.FileExists(workspacePath) ||
                       FileSystemContext.Default.DirectoryExists(workspacePath) ||
                       FileSystemContext.Default.FileExists(container) ||
                       (FileSystemContext.Default.DirectoryExists(container) &&
                        string.Equals(System.IO.Path.GetExtension(container), ".gdb", StringComparison.OrdinalIgnoreCase));
            }

            /// <summary>
            /// Factories are matched by COM class ID. Anything unmatched is reported as Cad, so
            /// Unknown is never returned here.
            /// </summary>
            public virtual ImportWorkspaceType DetectWorkspaceType(IWorkspaceFactory workspaceFactory)
            {
                foreach (var element in GetSupportedFactories())
                {
                    // Factories are compared by the value of their COM class ID, not by reference,
                    // so separately created factory instances still match.
                    if (Equals(workspaceFactory.GetClassID().Value, element.Value.GetClassID().Value))
                    {
                        return element.Key;
                    }
                }
                return ImportWorkspaceType.CAD;
            }
            /// <summary>
            /// Uses only the first name's workspace path, so the list must contain at least one
            /// name.
            /// </summary>
            public virtual string DetectWorkspacePath(ImportWorkspaceType workspaceType, IList<IDatasetName> selectedNames)
            {
                return selectedNames[0].WorkspaceName.PathName;
            }

            /// <summary>
            /// Throws FogImportFromWorkspaceException for a path that fails the existence check,
            /// and again when neither a factory nor the geoprocessing fallback recognises it.
            /// </summary>
            public virtual ImportWorkspaceType TrySeparateDatasetName(ref string workspacePath, out string datasetName)
            {
                if (!IsExistingPathOrGeodatabaseDataset(workspacePath))
                {
                    throw new FogImportFromWorkspaceException(Common.Properties.Resources.INVALID_PATH_WARNING);
                }

                // A fresh set of factories is created for this call and released in the finally
                // block, including when an exception is thrown.
                Dictionary<ImportWorkspaceType, IWorkspaceFactory> factories = GetSupportedFactories();
                try
                {
                    // Assigned inside the try so that the out parameter is set before any return.
                    datasetName = null;

                    foreach (var factory in factories)
                    {
                        // A path that is itself a workspace returns at the first factory that
                        // accepts it, in dictionary order, with the path unchanged.
                        if (factory.Value.IsWorkspace(workspacePath))
                        {
                            return factory.Key;
                        }
                    }

                    IGPUtilities gpUtilities = new GPUtilitiesClass();
                    var dataset = gpUtilities.OpenDatasetFromLocation(workspacePath);
                    if (dataset != null)
                    {
                        // With the base DetectWorkspaceType this never yields Unknown, so any
                        // dataset that opens leads to the branch below.
                        ImportWorkspaceType wsType = DetectWorkspaceType(dataset.Workspace.WorkspaceFactory);

                        if (wsType != ImportWorkspaceType.Unknown)
                        {
                            if (dataset.Type == esriDatasetType.esriDTFeatureDataset)
                            {
                                datasetName = System.IO.Path.GetFileName(workspacePath);
                            }
                            // The caller's path is replaced by the dataset's workspace path. For a
                            // feature class inside a geodatabase, datasetName stays null but the
                            // path still changes.
                            workspacePath = dataset.Workspace.PathName;
                            return wsType;
                        }
                    }
                    throw new FogImportFromWorkspaceException(Common.Properties.Resources.ERROR_NOT_SUPPORTED_WORKSPACE_TYPE);
                }
                finally
                {
                    foreach (var factory in factories)
                    {
                        CommonUtils.ReleaseComObject(factory.Value);
                    }
                }
            }

            /// <summary>
            /// Returns a new dictionary on each call, so the caller owns these COM objects and is
            /// responsible for releasing them.
            /// </summary>
            protected virtual Dictionary<ImportWorkspaceType, IWorkspaceFactory> GetSupportedFactories()
            {
                return new WorkspaceFactoryListConstructor().CreateWorkspacesForAllButCad();
            }
        }
    }
}
