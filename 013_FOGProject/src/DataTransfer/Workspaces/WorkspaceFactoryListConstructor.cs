/*
 * Creates ArcObjects workspace factories for import source types and returns them in a dictionary
 * keyed by type. The list methods pass fixed sets of types to CreateWorkspacesFor, which calls
 * CreateWorkspaceFactory once per type, so every entry is a fresh factory instance.
 */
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
                // Indexer assignment lets a repeated type overwrite its earlier entry instead of
                // throwing. An empty argument list returns an empty dictionary, and an unsupported
                // type throws out of the loop, so no partial dictionary is returned.
                retFactories[type] = CreateWorkspaceFactory(type);
            }

            return retFactories;
        }

        public Dictionary<ImportWorkspaceType, IWorkspaceFactory> CreateWorkspacesForAllSupportedTypes()
        {
            // Lists all seven types handled by CreateWorkspaceFactory.
            return CreateWorkspacesFor(ImportWorkspaceType.Shapefile, ImportWorkspaceType.MDB, ImportWorkspaceType.GDB, ImportWorkspaceType.CAD, ImportWorkspaceType.Excel, ImportWorkspaceType.SDE, ImportWorkspaceType.SQL);
        }

        public Dictionary<ImportWorkspaceType, IWorkspaceFactory> CreateWorkspacesForAllButCad()
        {
            // The same set minus CAD, six types in all.
            return CreateWorkspacesFor(ImportWorkspaceType.Shapefile, ImportWorkspaceType.MDB, ImportWorkspaceType.GDB, ImportWorkspaceType.Excel, ImportWorkspaceType.SDE, ImportWorkspaceType.SQL);
        }

        /// <summary>
        /// Each call creates a new factory instance. The coclasses are created directly: Mono cannot
        /// activate a COM class by its ProgID (GetTypeFromProgID throws NotImplementedException).
        /// </summary>
        public IWorkspaceFactory CreateWorkspaceFactory(ImportWorkspaceType workspaceType)
        {
            switch (workspaceType)
            {
                case ImportWorkspaceType.GDB:
                    return new ESRI.ArcGIS.DataSourcesGDB.FileGDBWorkspaceFactoryClass();
                case ImportWorkspaceType.MDB:
                    return new ESRI.ArcGIS.DataSourcesGDB.AccessWorkspaceFactoryClass();
                case ImportWorkspaceType.CAD:
                    return new ESRI.ArcGIS.DataSourcesFile.CadWorkspaceFactoryClass();
                case ImportWorkspaceType.Shapefile:
                    return new ESRI.ArcGIS.DataSourcesFile.ShapefileWorkspaceFactoryClass();              
                case ImportWorkspaceType.Excel:
                    return new ESRI.ArcGIS.DataSourcesOleDB.ExcelWorkspaceFactoryClass();                
                case ImportWorkspaceType.SDE:
                    return new ESRI.ArcGIS.DataSourcesGDB.SdeWorkspaceFactoryClass();
                case ImportWorkspaceType.SQL:
                    return new ESRI.ArcGIS.DataSourcesGDB.SqlWorkspaceFactoryClass();
                default:
                    // Any value outside the seven cases, including one cast from an undefined
                    // number, is rejected here.
                    throw new ArgumentOutOfRangeException("workspaceType");
            }
        }

    }
}
