using System;
using System.Collections.Generic;

using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer.Workspaces
{
    /// <summary>
    /// Builds ArcObjects workspace factories from their COM ProgIDs, one per supported import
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
            return CreateWorkspacesFor(ImportWorkspaceType.Shapefile, ImportWorkspaceType.MDB, ImportWorkspaceType.GDB, ImportWorkspaceType.CAD, ImportWorkspaceType.Excel, ImportWorkspaceType.SDE, ImportWorkspaceType.SQL);
        }

        public Dictionary<ImportWorkspaceType, IWorkspaceFactory> CreateWorkspacesForAllButCad()
        {
            return CreateWorkspacesFor(ImportWorkspaceType.Shapefile, ImportWorkspaceType.MDB, ImportWorkspaceType.GDB, ImportWorkspaceType.Excel, ImportWorkspaceType.SDE, ImportWorkspaceType.SQL);
        }

        /// <summary>
        /// Each call creates a new COM instance through Activator. If the ProgID is not registered,
        /// GetTypeFromProgID returns null and CreateInstance throws.
        /// </summary>
        public IWorkspaceFactory CreateWorkspaceFactory(ImportWorkspaceType workspaceType)
        {
            switch (workspaceType)
            {
                case ImportWorkspaceType.GDB:
                    return (IWorkspaceFactory)Activator.CreateInstance(Type.GetTypeFromProgID("esriDataSourcesGDB.FileGDBWorkspaceFactory"));
                case ImportWorkspaceType.MDB:
                    return (IWorkspaceFactory)Activator.CreateInstance(Type.GetTypeFromProgID("esriDataSourcesGDB.AccessWorkspaceFactory"));
                case ImportWorkspaceType.CAD:
                    return (IWorkspaceFactory)Activator.CreateInstance(Type.GetTypeFromProgID("esriDataSourcesFile.CadWorkspaceFactory"));
                case ImportWorkspaceType.Shapefile:
                    return (IWorkspaceFactory)Activator.CreateInstance(Type.GetTypeFromProgID("esriDataSourcesFile.ShapefileWorkspaceFactory"));              
                case ImportWorkspaceType.Excel:
                    return (IWorkspaceFactory)Activator.CreateInstance(Type.GetTypeFromProgID("esriDataSourcesOleDB.ExcelWorkspaceFactory"));                
                case ImportWorkspaceType.SDE:
                    return (IWorkspaceFactory)Activator.CreateInstance(Type.GetTypeFromProgID("esriDataSourcesGDB.SdeWorkspaceFactory"));
                case ImportWorkspaceType.SQL:
                    return (IWorkspaceFactory)Activator.CreateInstance(Type.GetTypeFromProgID("esriDataSourcesGDB.SqlWorkspaceFactory"));
                default:
                    // Any enum value without a case here cannot be imported and fails immediately.
                    throw new ArgumentOutOfRangeException("workspaceType");
            }
        }

    }
}
