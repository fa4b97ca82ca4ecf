/*
 * Import workspace: the geodatabase workspace and its directory, association rules, feature
 * classes in a two-level string-keyed map, lookup of real table names and of tables by dataset and
 * name, and calls that rename, repair and clear source tables.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IFogProjectDataImportWorkspace : IFogProjectDataImportDataSource
    {
        IWorkspace Workspace { get; set; }

        string WorkspaceDirectory { get; set; }

        IAssociationsFactory Rules { get; }

        IDictionary<string, IDictionary<string, ITable>> FeatureClasses { get; }

        string GetRealMdbTableName(string internalTableName);

        ITable GetTable(string datasetName, string tableName);


        void RenameIncorrectMdbTables(string path);

        void RepairOriginalMdbTables();

        void Clear();
    }
}
