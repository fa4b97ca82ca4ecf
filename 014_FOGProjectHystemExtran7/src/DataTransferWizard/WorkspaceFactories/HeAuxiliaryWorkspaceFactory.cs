/*
 * Builds the import factory for auxiliary data, which behaves like HeWorkspaceFactory except that
 * its analyzer draws supported factories from CreateWorkspacesForAllButCad. Its open dialog
 * accepts shapefiles, containers and tables, so CAD drawing datasets cannot be picked here.
 */
using FOG.Interfaces;
using FOG.Project.DataTransfer.Workspaces;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Geodatabase;
using System.Collections.Generic;
using FOG.Common;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.DataTransferWizard.WorkspaceFactories
{
    internal sealed class HeAuxiliaryWorkspaceFactory : HeWorkspaceFactory
    {
        public HeAuxiliaryWorkspaceFactory(IFogProject project)
            : base(project)
        {
            // Overwrites the analyzer set by the base constructor; without it the plain
            // HeWorkspaceAnalyzer and its inherited factory list would stay in use.
            m_workspaceAnalyzer = new HeAuxiliaryWorkspaceAnalyzer();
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

        private class HeAuxiliaryWorkspaceAnalyzer : HeWorkspaceAnalyzer
        {
            protected override Dictionary<ImportWorkspaceType, IWorkspaceFactory> GetSupportedFactories()
            {
                // A fresh dictionary is returned on every call, and TrySeparateDatasetName
                // releases its COM factories when it finishes.
                return new DataTransfer.Workspaces.WorkspaceFactoryListConstructor().CreateWorkspacesForAllButCad();
            }
        }



    }
}
