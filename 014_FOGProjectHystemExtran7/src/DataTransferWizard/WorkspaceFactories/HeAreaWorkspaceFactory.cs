/*
 * Builds the import factory for area data by swapping in an analyzer whose supported workspace
 * factories come from CreateWorkspacesForAllSupportedTypes. Its open dialog accepts shapefiles,
 * containers and CAD drawing datasets. Path, type and dataset-name detection are inherited from
 * HeWorkspaceFactory's analyzer.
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
    internal sealed class HeAreaWorkspaceFactory : HeWorkspaceFactory
    {
        public HeAreaWorkspaceFactory(IFogProject project)
            : base(project)
        {
            // Overwrites the HeWorkspaceAnalyzer that the base constructor has just assigned, so
            // detection runs against this class's factory list.
            m_workspaceAnalyzer = new HeAreaWorkspaceAnalyzer();
        }

        public override IGxDialog GetOpenDialog()
        {
            IGxDialog dialog = CreateMultiselectOpenDialog();
            IGxObjectFilterCollection collection = (IGxObjectFilterCollection)dialog;

            collection.AddFilter(new GxFilterShapefilesClass(), false);
            collection.AddFilter(new GxFilterContainersClass(), false);
            collection.AddFilter(new GxFilterCadDrawingDatasetsClass(), false);

            return dialog;
        }

        private class HeAreaWorkspaceAnalyzer : HeWorkspaceAnalyzer
        {
            protected override Dictionary<ImportWorkspaceType, IWorkspaceFactory> GetSupportedFactories()
            {
                // Each call builds a new dictionary of factory objects, so every detection pass
                // works on its own set.
                return new DataTransfer.Workspaces.WorkspaceFactoryListConstructor().CreateWorkspacesForAllSupportedTypes();
            }
        }



    }
}
