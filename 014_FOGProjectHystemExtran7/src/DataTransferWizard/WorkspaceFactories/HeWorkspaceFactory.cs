/*
 * Provides the workspace factory the import wizard uses to pick data sources and to work out what
 * kind of workspace a chosen path is. The constructor installs an analyzer that subclasses replace
 * with their own. The analyzer turns a path into a workspace type through one of two routes. It
 * first tries each supported factory's IsWorkspace check. If none matches, it opens the path as a
 * geoprocessing dataset and identifies its owning factory by COM class ID. Layers for the import
 * are created as HeImportWorkspaceLayer.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.DataTransfer.Workspaces;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessing;
using System.Collections.Generic;
using System.IO;

namespace FOG.Project.HystemExtran7.DataTransferWizard.WorkspaceFactories
{
    internal class HeWorkspaceFactory : DataTransfer.Workspaces.ImportedWorkspaceFactory
    {
        public HeWorkspaceFactory(IFogProject project)
            : base(project)
        {
            // Subclass constructors assign their own analyzer after this line, so this value only
            // survives for a plain HeWorkspaceFactory.
            m_workspaceAnalyzer = new HeWorkspaceAnalyzer();
        }

        public override IGxDialog GetOpenDialog()
        {
            IGxDialog dialog = CreateMultiselectOpenDialog();
            IGxObjectFilterCollection collection = (IGxObjectFilterCollection)dialog;

            collection.AddFilter(new GxFilterShapefilesClass(), false);
            collection.AddFilter(new GxFilterContainersClass(), false);
            collection.AddFilter(new GxFilterTablesClass(), false);

            return dialog;
        }

        protected override ImportedWorkspaceLayer InstantiateWorkspaceLayer(ImportWorkspace workspace, IList<IDatasetName> datasets)
        {
            return new HeImportWorkspaceLayer(workspace, datasets);
        }

        protected override ImportedWorkspaceLayer InstantiateWorkspaceLayer(ImportWorkspace workspace, string datasetName)
        {
            return new HeImportWorkspaceLayer(workspace, datasetName);
        }

        protected class HeWorkspaceAnalyzer : WorkspaceAnalyzer
        {
            public override string DetectWorkspacePath(ImportWorkspaceType workspaceType, IList<IDatasetName> selectedNames)
            {
                // For MDB the path points at the dataset inside the database. For example,
                // workspace "C:\d\net.mdb" with name "Pipes" gives "C:\d\net.mdb\Pipes". It reads
                // only the first selected name, so an empty list throws.
                if (workspaceType == ImportWorkspaceType.MDB)
                {
                    var featureClassName = selectedNames[0];
                    return Path.Combine(featureClassName.WorkspaceName.PathName, featureClassName.Name);
                }
                else
                {
                    return base.DetectWorkspacePath(workspaceType, selectedNames);
                }
            }


            public override ImportWorkspaceType DetectWorkspaceType(IWorkspaceFactory workspaceFactory)
            {
                foreach (var kvp in GetSupportedFactories())
                {
                    // Factories are matched by the string value of their COM class ID rather than
                    // by reference, because the given factory is a different object from the ones
                    // in the list. The first match wins.
                    if (object.Equals(((IUID)workspaceFactory.GetClassID()).Value, ((IUID)kvp.Value.GetClassID()).Value))
                    {
                        return kvp.Key;
                    }
                }
                return ImportWorkspaceType.Unknown;
            }

            public override ImportWorkspaceType TrySeparateDatasetName(ref string workspacePath, out string datasetName)
            {
                // Fails early with a warning when the path neither exists on disk nor resolves to
                // a geodatabase dataset.
                if (!IsExistingPathOrGeodatabaseDataset(workspacePath))
                    throw new FogImportFromWorkspaceException(Common.Properties.Resources.INVALID_PATH_WARNING);

                var allFactories = GetSupportedFactories();
                try
                {
                    // The out parameter must be set before any return. When the factory loop below
                    // matches, the name stays null and workspacePath is returned unchanged.
                    datasetName = null;
                    foreach (var kvp in allFactories)
                    {
                        // MDB is skipped here, so an .mdb path only resolves through the dataset
                        // lookup below, which keeps the full path.
                        if (kvp.Key == ImportWorkspaceType.MDB)
                            continue;

                        if (kvp.Value.IsWorkspace(workspacePath))
                        {
                            return kvp.Key;
                        }
                    }

                    try
                    {
                        IGPUtilities gpUtil = new GPUtilitiesClass();
                        IDataset gpDataset = gpUtil.OpenDatasetFromLocation(workspacePath);
                        if (gpDataset != null)
                        {
                            var assignedType = DetectWorkspaceType(gpDataset.Workspace.WorkspaceFactory);
                            if (assignedType != ImportWorkspaceType.Unknown)
                            {
                                // For a feature dataset, the last path segment becomes the dataset
                                // name. For example, "...\net.gdb\Sewer" yields "Sewer".
                                if (gpDataset.Type == esriDatasetType.esriDTFeatureDataset)
                                {
                                    datasetName = Path.GetFileName(workspacePath);
                                }

                                // For types other than MDB, the caller's path is replaced by the
                                // owning workspace's path. MDB keeps the full path, matching what
                                // DetectWorkspacePath builds.
                                if (assignedType != ImportWorkspaceType.MDB)
                                    workspacePath = gpDataset.Workspace.PathName;

                                return assignedType;
                            }
                         }
                     }
                     catch{}

                    // This is reached when neither route identifies the path. Errors from the
                    // dataset lookup are swallowed, so they also end up here.
                    throw new FogImportFromWorkspaceException(Resources.ERROR_NOT_SUPPORTED_WORKSPACE_TYPE);
                }
                finally
                {
                    // Runs on every exit, including returns and both exceptions, and releases each
                    // COM factory from this call's list.
                    foreach (var kvp in allFactories)
                    {
                        CommonUtils.ReleaseComObject(kvp.Value);
                    }
                }
            }
        }
    }




}
