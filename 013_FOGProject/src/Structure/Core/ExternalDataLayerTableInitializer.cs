/*
 * Opens the geodatabase table or feature class named by a data-layer definition's DBName from the
 * context's workspace, and creates fresh definitions for this kind of data layer.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Structure.Core
{
    internal class ExternalDataLayerTableInitializer : IFogDataLayerInitializer
    {
        public ITable LocateTable(IFogPublicDbSetDefinition definition, IFogDbContext structure)
        {
            ITable table = GdbUtils.OpenDatasetFromWorkspaceAsTable(structure.Workspace, definition.DBName);
            // A name that opens nothing is raised as a data inconsistency instead of being
            // returned as null.
            if (table == null)
            {
                throw new FogDataInconsistencyException(string.Format("Can.t open the table/feature class for the name '{0}'.", definition.DBName));
            }

            return table;
        }

        public IFogPublicDbSetDefinition CreateDataLayerDefinition()
        {
            return new FogPublicDbSetDefinition();
        }
    }
}
