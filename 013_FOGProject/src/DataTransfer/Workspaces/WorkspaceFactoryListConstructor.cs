using System;
using System.Collections.Generic;

using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer.Workspaces
{
    /// <summary>
    /// Builds ArcObjects workspace factories from their coclasses, one per supported import
    /// source.
    /// </summary>
    public class WorkspaceFactoryListConstructor
    {
        public Dictionary<ImportWorkspaceType, IWorkspaceFactory> CreateWorkspacesFor(params ImportWorkspaceType[] workspaceTypes)
        {
            Dictionary<ImportWorkspaceType, IWorkspaceFactory> retFactories = new Dictionary<ImportWorkspaceType, IWorkspaceFactory>();
            foreach (ImportWorkspaceType type in workspaceTypes)
            {
                // The indexer, rather than Add, lets a type passed twice overwrite its earlier
                // factory instead of throwing.
                retFactories[type] = CreateWorkspaceFactory(type);
            }

            return retFactories;
        }

        public Dictionary<ImportWorkspaceType, IWorkspaceFactory> CreateWorkspacesForAllSupportedTypes()
        {
            return CreateWorkspacesFor(ImportWorkspaceType.ShapeWorkspace, ImportWorkspaceType.PersonalGeodatabaseWorkspace, ImportWorkspaceType.FileGDBWorkspace, ImportWorkspaceType.CadWorkspace, ImportWorkspaceType.ExcelWorkspace, ImportWorkspaceType.SdeWorkspace, ImportWorkspaceType.SqlWorkspace);
        }

        public Dictionary<ImportWorkspaceType, IWorkspaceFactory> CreateWorkspacesForAllButCad()
        {
            return CreateWorkspacesFor(ImportWorkspaceType.ShapeWorkspace, ImportWorkspaceType.PersonalGeodatabaseWorkspace, ImportWorkspaceType.FileGDBWorkspace, ImportWorkspaceType.ExcelWorkspace, ImportWorkspaceType.SdeWorkspace, ImportWorkspaceType.SqlWorkspace);
        }

        /// <summary>
        /// Each call creates a new factory instance. The coclasses are created directly: Mono cannot
        /// activate a COM class by its ProgID (GetTypeFromProgID throws NotImplementedException).
        /// </summary>
        public IWorkspaceFactory CreateWorkspaceFactory(ImportWorkspaceType workspaceType)
        {
            switch (workspaceType)
            {
                case ImportWorkspaceType.FileGDBWorkspace:
                    return new ESRI.ArcGIS.DataSourcesGDB.FileGDBWorkspaceFactoryClass();
                case ImportWorkspaceType.PersonalGeodatabaseWorkspace:
                    return new ESRI.ArcGIS.DataSourcesGDB.AccessWorkspaceFactoryClass();
                case ImportWorkspaceType.CadWorkspace:
                    return new ESRI.ArcGIS.DataSourcesFile.CadWorkspaceFactoryClass();
                case ImportWorkspaceType.ShapeWorkspace:
                    return new ESRI.ArcGIS.DataSourcesFile.ShapefileWorkspaceFactoryClass();              
                case ImportWorkspaceType.ExcelWorkspace:
                    return new ESRI.ArcGIS.DataSourcesOleDB.ExcelWorkspaceFactoryClass();                
                case ImportWorkspaceType.SdeWorkspace:
                    return new ESRI.ArcGIS.DataSourcesGDB.SdeWorkspaceFactoryClass();
                case ImportWorkspaceType.SqlWorkspace:
                    return new ESRI.ArcGIS.DataSourcesGDB.SqlWorkspaceFactoryClass();
                default:
                    // Any enum value without a case here cannot be imported and fails immediately.
                    throw new ArgumentOutOfRangeException("workspaceType");
            }
        }

    }
}
