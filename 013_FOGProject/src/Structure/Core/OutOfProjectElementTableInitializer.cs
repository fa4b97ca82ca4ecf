/*
 * Creates element definitions and opens each element's table by database name from the context's
 * workspace. It throws FogDataInconsistencyException when the table cannot be opened. Only
 * FogPublicElementDefinition is accepted; any other definition type raises
 * ArgumentOutOfRangeException.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Structure.Core
{
    public class OutOfProjectElementTableInitializer : IFogDataLayerInitializer
    {
        public ITable LocateTable(IFogPublicDbSetDefinition definition, IFogDbContext structure)
        {
            if (!(definition is FogPublicElementDefinition))
                throw new ArgumentOutOfRangeException("definition", "FogPublicElementDefinition is expected");

            var table = GdbUtils.OpenDatasetFromWorkspaceAsTable(structure.Workspace, definition.DBName);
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
