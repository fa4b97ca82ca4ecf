/*
 * Opens an external GIS data source through ArcObjects and indexes its tables for import. Tables
 * are keyed first by feature dataset name, with "" for standalone classes and tables, then by
 * table name. A shapefile path opens its directory and loads one named feature dataset, other
 * paths load every dataset, and a feature layer adds its own class directly. For MDB files, tables
 * whose names contain \, - or / are first copied through Jet OLE DB into cleaned names, and those
 * copies are indexed under the original names. Clear releases the COM objects and then drops the
 * copies.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.DataTransfer.Workspaces;
using Evdania.Logger;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Threading;

namespace FOG.Project
{
  public class ImportWorkspace : IFogProjectDataImportWorkspace, IFogProjectDataImportDataSource
  {
    /// <summary>
    /// Maps each cleaned copy name to the original MDB table it was copied from, e.g. "PipeData" to
    /// "Pipe-Data".
    /// </summary>
    private readonly Dictionary<string, string> m_renamedTables;
    private readonly IFogProject m_project;
    #region Constructors

    public ImportWorkspace(IFogProject project, ImportWorkspaceType type, string path)
    {
      m_project = project;
      WorkspaceType = type;

      FeatureClasses = new Dictionary<string, IDictionary<string, ITable>>();
      m_renamedTables = new Dictionary<string, string>();
      // Open calls Clear first, which does nothing here because Workspace is still null.
      Open(path);
    }

    public ImportWorkspace(IFogProject project, IFeatureLayer featureLayer, string path)
    {
      m_project = project;
      WorkspaceType = ImportWorkspaceType.Layer;

      FeatureClasses = new Dictionary<string, IDictionary<string, ITable>>();
      m_renamedTables = new Dictionary<string, string>();

      IDataset featureDataset = (IDataset)featureLayer.FeatureClass;
      // The layer's feature class is indexed under its own name, used as both the dataset key and
      // the table key.
      AddTable(featureDataset.Name, featureDataset);

      WorkspaceDirectory = path;

      // Workspace is opened only if GetWorkspaceFactory returns a factory for the Layer type;
      // otherwise only the added table is available.
      OpenWorkspace();
    }

    private ImportWorkspace(IFogProject project, ImportWorkspaceType type, IWorkspace externalWorkspace)
    {
      m_project = project;
      WorkspaceType = type;
      FeatureClasses = new Dictionary<string, IDictionary<string, ITable>>();
      m_renamedTables = new Dictionary<string, string>();
      
      // Uses the given workspace as it is, with no existence check and no MDB renaming.
      OpenForTest(externalWorkspace);
    }

    public static ImportWorkspace CreateForTest(IFogProject project, ImportWorkspaceType type, IWorkspace externalWorkspace)
    {
      return new ImportWorkspace(project, type, externalWorkspace);
    }
    #endregion

    #region Properties

    public IWorkspace Workspace { get; set; }
    public string WorkspaceDirectory { get; set; }
    public IAssociationsFactory Rules { get; private set; }
    public ImportWorkspaceType WorkspaceType { get; private set; }
    private IFogStructure Structure
    {
      get { return m_project.Structure; }
    }
    public IDictionary<string, IDictionary<string, ITable>> FeatureClasses { get; private set; }

    #endregion

    #region Methods

    public string GetRealMdbTableName(string internalTableName)
    {
      if (!string.IsNullOrEmpty(internalTableName))
      {
        // Reverse lookup over the rename map: "Pipe-Data" returns its copy name "PipeData". Names
        // that were never copied, null and empty are returned unchanged.
        foreach (KeyValuePair<string, string> kvp in m_renamedTables)
        {
          if (internalTableName.Equals(kvp.Value))
            return kvp.Key;
        }
      }

      return internalTableName;
    }

    public ITable GetTable(string datasetName, string tableName)
    {
      IDictionary<string, ITable> featureDataset;
      ITable table = null;

      // Returns null when either the dataset key or the table name is unknown; standalone tables
      // use the empty-string dataset key.
      if (FeatureClasses.TryGetValue(datasetName, out featureDataset))
        featureDataset.TryGetValue(tableName, out table);

      return table;
    }

    public IDictionary<string, ITable> GetDatasetsTables(string datasetName)
    {
      IDictionary<string, ITable> datasetTables;

      FeatureClasses.TryGetValue(datasetName, out datasetTables);

      // Returns null when the dataset key is unknown.
      return datasetTables;
    }

    /// <summary>
    /// Jeżeli nazwa tabeli zawiera jakikolwiek ze specjalnych znaków \, -, / (tylko takie aktualnie poznano) 
    /// zastępowana jest na połoczenie innych znaków bez zbędaych znaków.
    /// Jeżeli nowa nazwa nie występuje akurat w bazie zamieniana jest na nią nazwa tabeli.
    /// </summary>
    public void RenameIncorrectMdbTables(string path)
    {
      try
      {
        using (OleDbConnection mdbConnection = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=""" + path + '"'))
        {
          mdbConnection.Open();
          // The restriction array limits the rows to user tables; column 2 of each row holds the
          // table name.
          DataTable schemaTable = mdbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
          if (schemaTable == null)
            throw new InvalidDataException("Can't access schema table for mdb");
          Dictionary<string, object> currentTablesNames = new Dictionary<string, object>();
          foreach (DataRow row in schemaTable.Rows)
            currentTablesNames.Add((string)row[2], null);

          foreach (string sourceName in currentTablesNames.Keys)
          {
            string destName = sourceName.Replace(@"\", "").Replace("-", "").Replace("/", "");
            // A copy is made only when cleaning changed the name, no table already has the cleaned
            // name, and no earlier copy has taken it. For example, "a-b" and "a/b" both clean to
            // "ab": the first is copied and the second is left alone.
            if (sourceName.Length != destName.Length && !currentTablesNames.ContainsKey(destName) && !m_renamedTables.ContainsKey(destName))
            {
              using (OleDbCommand cmd = mdbConnection.CreateCommand())
              {
                try
                {
                  // SELECT INTO creates the cleaned table as a copy of the original. If the
                  // statement fails, nothing is recorded and the loop moves on to the next name.
                  cmd.CommandText = "SELECT * INTO " + QuoteMdbName(destName) + " FROM " + QuoteMdbName(sourceName);
                  cmd.ExecuteNonQuery();

                  m_renamedTables.Add(destName, sourceName);
                }
                catch
                {
                }
              }
            }
          }

          mdbConnection.Close();
        }

        // Blocks until ArcObjects can see a copy, so the workspace opened afterwards enumerates
        // it.
        if (m_renamedTables.Count > 0)
          WaitMDBForPendingChanges(path);
      }
      catch
      {
      }
    }

    public void RepairOriginalMdbTables()
    {
      // Acts only for MDB workspaces with a known path. Errors while dropping are swallowed, and
      // the rename map is emptied in either case.
      if (!string.IsNullOrEmpty(WorkspaceDirectory) && WorkspaceType == ImportWorkspaceType.MDB)
      {
        try
        {
          using (OleDbConnection mdbConnection = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=""" + WorkspaceDirectory + '"'))
          {
            mdbConnection.Open();

            foreach (string destName in m_renamedTables.Keys)
            {
              OleDbCommand cmd = new OleDbCommand();
              cmd.Connection = mdbConnection;
              cmd.CommandText = "DROP TABLE " + QuoteMdbName(destName);

              cmd.ExecuteNonQuery();
            }

            mdbConnection.Close();
          }
        }
        catch
        {
        }
        m_renamedTables.Clear();
      }
    }

    public void Clear()
    {
      // Nothing was opened, so there are no COM references or copies to release.
      if (Workspace == null)
        return;

      // Make sure there won't be any COM-references left by releasing any ITable, leaving no holding references
      // for the Workspace
      foreach (IDictionary<string, ITable> idict in FeatureClasses.Values)
      {
        foreach (ITable feature in idict.Values)
          CommonUtils.ReleaseComObject(feature);
      }
      FeatureClasses.Clear();

      Rules = null;

      CommonUtils.ReleaseComObject(Workspace);
      Workspace = null;

      // Copies are dropped only once the workspace no longer holds them.
      RepairOriginalMdbTables();
    }

    #endregion

    #region Private methods

    private static string QuoteMdbName(string name)
    {
      // Brackets a name for Jet SQL and doubles any closing bracket: "a]b" becomes "[a]]b]".
      return "[" + name.Replace("]", "]]") + "]";
    }

    private void Open(string path)
    {
      Clear();

      if (WorkspaceType == ImportWorkspaceType.Shapefile)
      {
        // For shapefiles the path names an entry inside the workspace directory, and its file name
        // selects the feature dataset to load.
        WorkspaceDirectory = Path.GetDirectoryName(path);

        OpenWorkspace();

        string featureName = Path.GetFileName(path);
        LoadFeatureClass(featureName);
      }
      else
      {
        WorkspaceDirectory = path;

        OpenWorkspace();

        LoadAllDatasets();
      }
    }

    private void OpenForTest(IWorkspace workspace)
    {
      Clear();

      if (WorkspaceType == ImportWorkspaceType.Shapefile)
      {
        WorkspaceDirectory = Path.GetDirectoryName(workspace.PathName);

        OpenWorkspaceForTest(workspace);

        string featureName = Path.GetFileName(workspace.PathName);
        LoadFeatureClass(featureName);
      }
      else
      {
        WorkspaceDirectory = workspace.PathName;

        OpenWorkspaceForTest(workspace);

        LoadAllDatasets();
      }
    }

    private void OpenWorkspace()
    {
      // An empty directory leaves Workspace and Rules unset, so the later loading steps add
      // nothing.
      if (string.IsNullOrEmpty(WorkspaceDirectory))
        return;

      // The path must exist as a file (such as an .mdb) or as a directory.
      if (!File.Exists(WorkspaceDirectory) && !Directory.Exists(WorkspaceDirectory))
      {
        throw new Exception(Resources.INVALID_PATH_WARNING);
      }

      Rules = Structure.ExternalDBFieldNames.GetDatabaseAssociations((int)WorkspaceType);

      // Renaming runs before ArcObjects opens the workspace, so the copies are among the
      // enumerated tables.
      if (WorkspaceType == ImportWorkspaceType.MDB)
        RenameIncorrectMdbTables(WorkspaceDirectory);

      IWorkspaceFactory workspaceFactory = GetWorkspaceFactory();
      if (workspaceFactory != null)
        Workspace = workspaceFactory.OpenFromFile(WorkspaceDirectory, Structure.Application.hWnd);
    }

    private void OpenWorkspaceForTest(IWorkspace workspace)
    {
      if (string.IsNullOrEmpty(WorkspaceDirectory))
        return;

      Rules = Structure.ExternalDBFieldNames.GetDatabaseAssociations((int)WorkspaceType);

      Workspace = workspace;
    }

    private void LoadAllDatasets()
    {
      if (Workspace == null)
        return;

      IEnumDataset enumDataset;

      // Add all feature classes which are not in feature datasets (SHP and MDB have no feature datasets)
      enumDataset = Workspace.Datasets[esriDatasetType.esriDTFeatureClass];
      if (enumDataset != null)
      {
        IDataset dataset;
        while ((dataset = enumDataset.Next()) != null)
          AddTable(string.Empty, dataset);
        CommonUtils.ReleaseComObject(enumDataset);
      }

      // Add all feature classes which are in feature datasets (MDB, SDE)
      enumDataset = Workspace.Datasets[esriDatasetType.esriDTFeatureDataset];
      if (enumDataset != null)
      {
        IDataset featureDataset;
        while ((featureDataset = enumDataset.Next()) != null)
        {
          string featureDatasetName = featureDataset.Name;

          IEnumDataset subsets = ((IFeatureDataset)featureDataset).Subsets;
          if (subsets != null)
          {
            IDataset dataset;
            while ((dataset = subsets.Next()) != null)
            {
              if (dataset.Type == esriDatasetType.esriDTFeatureClass)
                AddTable(featureDatasetName, dataset);
            }

            CommonUtils.ReleaseComObject(subsets);
          }
        }
        CommonUtils.ReleaseComObject(enumDataset);
      }

      // Add all tables
      enumDataset = Workspace.Datasets[esriDatasetType.esriDTTable];
      if (enumDataset != null)
      {
        while (true)
        {
          try
          {
            // A failure while reading one table is logged and the loop continues; only a null from
            // Next ends it.
            IDataset dataset = enumDataset.Next();

            if (dataset == null)
              break;

            // An original that was copied is skipped here. Its copy is indexed under the original
            // name by AddTable, so each table appears only once.
            string name = dataset.Name;

            // if table should have different name from original then skip adding it now
            // it will be add under new name after changing to mdb directory
            if (!m_renamedTables.ContainsValue(name))
              AddTable(string.Empty, dataset);
          }
          catch (Exception ex)
          {
            Logger.Log.Error(ex.ToString());
          }
        }


        CommonUtils.ReleaseComObject(enumDataset);
      }
    }


    private void LoadFeatureClass(string featureDatasetName)
    {
      // Returns without adding anything if the workspace is not a feature workspace, the dataset
      // cannot be opened, or it has no subsets.
      IFeatureWorkspace featureWorkspace = Workspace as IFeatureWorkspace;
      if (featureWorkspace == null)
        return;

      IFeatureDataset featureDataset = featureWorkspace.OpenFeatureDataset(featureDatasetName);
      if (featureDataset == null)
        return;

      IEnumDataset subsets = featureDataset.Subsets;

      if (subsets == null)
        return;

      IDataset dataset;
      while ((dataset = subsets.Next()) != null)
      {
        if (dataset.Type == esriDatasetType.esriDTFeatureClass)
          AddTable(featureDatasetName, dataset);
        else
          Logger.Log.Error(string.Format("Dataset '{0}' is not feature class", dataset.Name));
      }

      CommonUtils.ReleaseComObject(subsets);
    }

    private IWorkspaceFactory GetWorkspaceFactory()
    {
      WorkspaceFactoryListConstructor workspaces = new WorkspaceFactoryListConstructor();
      ImportWorkspaceType[] supported =
      {
        ImportWorkspaceType.Shapefile,
        ImportWorkspaceType.MDB,
        ImportWorkspaceType.MDB,
        ImportWorkspaceType.Other,
        ImportWorkspaceType.Other,
        ImportWorkspaceType.GDB,        
        ImportWorkspaceType.Other
      };

      // Types outside this list get no factory, and OpenWorkspace then leaves Workspace null.
      if (!supported.Contains(WorkspaceType))
        return null;

      return workspaces.CreateWorkspaceFactory(WorkspaceType);
    }

    private void AddTable(string featureDatasetName, IDataset dataset)
    {
      ITable table = dataset as ITable;

      if (table != null)
      {
        IDictionary<string, ITable> tables;

        if (!FeatureClasses.TryGetValue(featureDatasetName, out tables))
        {
          tables = new Dictionary<string, ITable>();
          FeatureClasses.Add(featureDatasetName, tables);
        }
        string value;
        // A cleaned copy is stored under its original name, so callers keep using the names from
        // the source file. A later table with the same key overwrites the earlier entry.
        tables[m_renamedTables.TryGetValue(dataset.Name, out value) ? value : dataset.Name] = table;
      }
    }

    private void WaitMDBForPendingChanges(string path)
    {
      // Only the first copy's name is polled.
      var first = m_renamedTables.Keys.FirstOrDefault();
      if (!string.IsNullOrEmpty(first))
      {
        Type t = Type.GetTypeFromProgID("esriDataSourcesGDB.AccessWorkspaceFactory");
        IWorkspaceFactory workspaceFactory = (IWorkspaceFactory)Activator.CreateInstance(t);
        IWorkspace2 mdbWorkspace = (IWorkspace2)workspaceFactory.OpenFromFile(path, Structure.Application.hWnd);

        if (!string.IsNullOrEmpty(first))
        {
          // Thread.Join with a timeout on the current thread waits one second per try, and the
          // loop repeats until the table name is visible.
          while (!mdbWorkspace.get_NameExists(esriDatasetType.esriDTTable, first))
            Thread.CurrentThread.Join(1000);
        }
      }
    }

    protected static Dictionary<ImportWorkspaceType, IWorkspaceFactory> GetWorkspaceFactories()
    {
      // Builds a factory for every supported workspace type in a single call.
      return new WorkspaceFactoryListConstructor().CreateWorkspacesForAllSupportedTypes();
    }

    #endregion
  }
}
