/*
 * Creates element definitions and opens each element's table by database name from the context's
 * workspace, following the same steps as the out-of-project initializer, with the workspace held
 * in a local variable first.
 */
using System;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.Properties;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.Structure.Core
{
    public class ProjectElementTableInitializer : IFogDataLayerInitializer
    {
        public ITable LocateTable(IFogPublicDbSetDefinition definition, IFogDbContext structure)
        {
            // Definitions other than FogPublicElementDefinition are rejected before the workspace
            // is touched.
            if (!(definition is FogPublicElementDefinition))
                throw new ArgumentOutOfRangeException("definition", "FogPublicElementDefinition is expected");

            IWorkspace workspace = null;
            if (workspace == null)
                workspace = structure.Workspace;

            var table = GdbUtils.OpenDatasetFromWorkspaceAsTable(workspace, definition.DBName);
            // A name that cannot be opened raises FogDataInconsistencyException with the resource
            // message, formatted with the database name.
            if (table == null)
                throw new FogDataInconsistencyException(
                    string.Format(Resources.CANT_OPEN_TABLE_OR_FEATURE_CLASS_WITH_NAME,
                        definition.DBName));

            return table;
        }

        public IFogPublicDbSetDefinition CreateDataLayerDefinition()
        {
            return new FogPublicElementDefinition();
        }
    }
}
