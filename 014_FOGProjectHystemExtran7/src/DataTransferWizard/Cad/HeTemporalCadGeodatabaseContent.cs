/*
 * Exposes the staging geodatabase built from a CAD file as the feature class the import reads, the
 * table named by STAGING_AREA_TABLE. Field names pass through unchanged for filters.
 * GetQualifiedFieldName prefixes them with that table through the geodatabase's SQL syntax.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Project.HystemExtran7.Properties;
using System;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Cad
{
    class HeTemporalCadGeodatabaseContent : IHeTemporalCadGeodatabaseContent
    {
        private const string STAGING_AREA_TABLE = "Polygon";
        public TemporalCadGeodatabase CadGeodatabase { get; set; }

        public IFeatureClass CreateVirtualCadFeatureClass()
        {
            // Fails with a clear message if the staging geodatabase was never created, instead of
            // trying to open a missing table.
            if (!CadGeodatabase.HasGeodatabase)
            {
                throw new InvalidOperationException(Resources.ERROR_STAGING_GEODATABASE_WAS_NOT_CREATED);
            }
            return CadGeodatabase.OpenFeatureClass(STAGING_AREA_TABLE);
        }

        public string GetFullFieldName(string originalFieldName)
        {
            return originalFieldName;
        }

        public string GetQualifiedFieldName(string originalFieldName)
        {
            return CadGeodatabase.SqlSyntax.QualifyColumnName(STAGING_AREA_TABLE, originalFieldName);
        }
    }
}
