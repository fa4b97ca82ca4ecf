// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (MemoryWorkspace).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// A geodatabase held in memory: tables, feature classes and domains by name. Workspaces are
    /// kept by path for the life of the process, so a workspace created or opened once is found
    /// again under its path; a geodatabase on disk also keeps its content in its folder or file
    /// (MemoryWorkspace.Storage.cs).
    /// </summary>
    public partial class MemoryWorkspace : IWorkspace2, IFeatureWorkspace, IWorkspaceEdit, IWorkspaceDomains2, IDataset, ISQLSyntax, IWorkspaceDataElements, IFeatureClassContainer
    {
        private static readonly Dictionary<string, MemoryWorkspace> s_byPath = new Dictionary<string, MemoryWorkspace>(StringComparer.OrdinalIgnoreCase);

        internal readonly List<MemoryTable> Tables = new List<MemoryTable>();
        internal readonly List<IDomain> DomainList = new List<IDomain>();
        private readonly List<string> m_featureDatasets = new List<string>();
        private int m_editLevel;
        private bool m_editing;
        // The rows of each table changed since the edit session and its edit operation started, as they stood then;
        // put back when the session or the operation is given up.
        private Dictionary<MemoryTable, SortedDictionary<int, object[]>> m_sessionRows, m_operationRows;

        /// <summary>Raised when a row of one of the workspace's tables is stored for the first time.</summary>
        public event Action<IObject> ObjectCreated;

        /// <summary>Raised when a stored row of one of the workspace's tables is stored again.</summary>
        public event Action<IObject> ObjectChanged;

        /// <summary>Raised when a row of one of the workspace's tables is deleted.</summary>
        public event Action<IObject> ObjectDeleted;

        internal void RaiseObjectCreated(IObject obj) => ObjectCreated?.Invoke(obj);

        internal void RaiseObjectChanged(IObject obj) => ObjectChanged?.Invoke(obj);

        internal void RaiseObjectDeleted(IObject obj) => ObjectDeleted?.Invoke(obj);

        public MemoryWorkspace(string pathName, esriWorkspaceType type, IWorkspaceFactory factory)
        {
            PathName = pathName;
            Type = type;
            WorkspaceFactory = factory;
        }

        /// <summary>
        /// The workspace kept under the path, made when there is none yet or its documents on disk
        /// changed: read from them when the path is a geodatabase on disk, else empty.
        /// </summary>
        public static MemoryWorkspace ForPath(string path, esriWorkspaceType type, IWorkspaceFactory factory)
        {
            string key = Normalize(path);
            lock (s_byPath)
            {
                if (!s_byPath.TryGetValue(key, out var workspace) || !workspace.IsUpToDate())
                {
                    workspace = new MemoryWorkspace(path, type, factory) { m_storage = StorageOf(path, factory) };
                    if (workspace.m_storage != Storage.Memory) workspace.Read();
                    s_byPath[key] = workspace;
                }
                return workspace;
            }
        }

        /// <summary>Whether a workspace is kept under the path (one on disk while its documents are there).</summary>
        internal static bool IsKnown(string path)
        {
            lock (s_byPath) return s_byPath.TryGetValue(Normalize(path), out var workspace) && (workspace.m_storage == Storage.Memory || workspace.Stamp() != null);
        }

        internal static void Forget(string path)
        {
            lock (s_byPath) s_byPath.Remove(Normalize(path));
        }

        private static string Normalize(string path)
        {
            if (string.IsNullOrEmpty(path)) return string.Empty;
            try { return Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar)).TrimEnd(Path.DirectorySeparatorChar); }
            catch (Exception) { return path; }
        }

        #region IWorkspace

        public string PathName { get; }
        public esriWorkspaceType Type { get; }
        public IWorkspaceFactory WorkspaceFactory { get; }

        public IEnumDataset get_Datasets(esriDatasetType DatasetType)
        {
            return new EnumDatasetClass(Tables.Where(t => Matches(t, DatasetType)).Cast<IDataset>().ToList());
        }

        public IEnumDatasetName get_DatasetNames(esriDatasetType DatasetType)
        {
            return new EnumDatasetNameClass(Tables.Where(t => Matches(t, DatasetType)).Select(t => (IDatasetName)t.MakeName()).ToList());
        }

        public IndexedProperty<esriDatasetType, IEnumDataset> Datasets => new IndexedProperty<esriDatasetType, IEnumDataset>(get_Datasets);

        public IndexedProperty<esriDatasetType, IEnumDatasetName> DatasetNames => new IndexedProperty<esriDatasetType, IEnumDatasetName>(get_DatasetNames);

        private static bool Matches(MemoryTable table, esriDatasetType type)
        {
            return type == esriDatasetType.esriDTAny || table.Type == type
                || type == esriDatasetType.esriDTFeatureDataset && false;
        }

        public bool get_NameExists(esriDatasetType Type, string Name)
        {
            return FindTable(Name) is MemoryTable t && (Type == esriDatasetType.esriDTAny || t.Type == Type)
                || Type == esriDatasetType.esriDTFeatureDataset && m_featureDatasets.Contains(Name, StringComparer.OrdinalIgnoreCase)
                || Type == esriDatasetType.esriDTRasterDataset && RasterExists(Name);
        }

        public IndexedProperty<esriDatasetType, string, bool> NameExists => new IndexedProperty<esriDatasetType, string, bool>(get_NameExists);

    /// <summary>
    /// Gives true in this stub even when the workspace's folder or file on disk has gone, unlike
    /// ArcObjects, where Exists reports whether the workspace still exists.
    /// </summary>
    public bool Exists() => true;

        public bool IsDirectory() => Type == esriWorkspaceType.esriFileSystemWorkspace;

        /// <summary>
        /// Only two statement forms are carried out: DELETE FROM a table, with an optional WHERE
        /// clause, and DROP TABLE. Any other statement throws NotSupportedException here, unlike
        /// ArcObjects, which passes the statement on to the underlying database.
        /// </summary>
        public void ExecuteSQL(string sqlStmt)
        {
            var delete = System.Text.RegularExpressions.Regex.Match(sqlStmt, @"^\s*DELETE\s+FROM\s+\[?(\w+)\]?\s*(?:WHERE\s+(.*))?$", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            if (delete.Success)
            {
                var table = OpenTable(delete.Groups[1].Value);
                table.DeleteSearchedRows(new QueryFilterClass { WhereClause = delete.Groups[2].Value });
                return;
            }
            var drop = System.Text.RegularExpressions.Regex.Match(sqlStmt, @"^\s*DROP\s+TABLE\s+\[?(\w+)\]?\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (drop.Success)
            {
                ((IDataset)OpenTable(drop.Groups[1].Value)).Delete();
                return;
            }
            throw new NotSupportedException("The statement is not supported by the in-memory workspace: " + sqlStmt);
        }

        #endregion

        #region IFeatureWorkspace

        internal MemoryTable FindTable(string name)
        {
            if (name == null) return null;
            string bare = name.Trim().Trim('[', ']', '"');
            int dot = bare.LastIndexOf('.');
            if (dot >= 0) bare = bare.Substring(dot + 1);
            return Tables.FirstOrDefault(t => string.Equals(t.Name, bare, StringComparison.OrdinalIgnoreCase));
        }

        public ITable OpenTable(string Name)
        {
            return FindTable(Name) ?? throw new System.Runtime.InteropServices.COMException("The table " + Name + " was not found.", unchecked((int)0x80040351));
        }

        public IFeatureClass OpenFeatureClass(string Name)
        {
            return FindTable(Name) as IFeatureClass ?? throw new System.Runtime.InteropServices.COMException("The feature class " + Name + " was not found.", unchecked((int)0x80040351));
        }

        public IFeatureDataset OpenFeatureDataset(string Name)
        {
            if (!m_featureDatasets.Contains(Name, StringComparer.OrdinalIgnoreCase))
                throw new System.Runtime.InteropServices.COMException("The feature dataset " + Name + " was not found.", unchecked((int)0x80040351));
            return new MemoryFeatureDataset(this, Name);
        }

        /// <summary>
        /// CLSID, EXTCLSID and ConfigKeyword are ignored in this stub, unlike ArcObjects, which
        /// uses them for the table's class behaviour and its storage configuration.
        /// </summary>
        public ITable CreateTable(string Name, IFields Fields, UID CLSID, UID EXTCLSID, string ConfigKeyword)
        {
            CheckNewName(Name);
            var table = new MemoryTable(this, Name, Fields);
            Tables.Add(table);
            SaveSchema();
            return table;
        }

        public IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword)
        {
            CheckNewName(Name);
            var featureClass = new MemoryFeatureClass(this, Name, Fields, ShapeFieldName, FeatureType);
            Tables.Add(featureClass);
            SaveSchema();
            return featureClass;
        }

        /// <summary>
        /// The spatial reference is ignored and only the dataset's name is kept, unlike ArcObjects,
        /// where the feature dataset carries the spatial reference for the feature classes created
        /// in it.
        /// </summary>
        public IFeatureDataset CreateFeatureDataset(string Name, ISpatialReference SpatialReference)
        {
            if (m_featureDatasets.Contains(Name, StringComparer.OrdinalIgnoreCase)) throw new ArgumentException("A dataset named " + Name + " exists already.");
            m_featureDatasets.Add(Name);
            return new MemoryFeatureDataset(this, Name);
        }

        /// <summary>
        /// Always throws in this stub, unlike ArcObjects, where geodatabase workspaces return a
        /// query definition.
        /// </summary>
        public IQueryDef CreateQueryDef()
        {
            throw new NotSupportedException("Query definitions are not supported by the in-memory workspace.");
        }

        /// <summary>
        /// Throws for every name, because this stub keeps no relationship classes, unlike
        /// ArcObjects, which opens a relationship class that exists under the name.
        /// </summary>
        public IRelationshipClass OpenRelationshipClass(string Name)
        {
            throw new System.Runtime.InteropServices.COMException("The relationship class " + Name + " was not found.", unchecked((int)0x80040351));
        }

        private void CheckNewName(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) throw new ArgumentException("The name is empty.");
            if (FindTable(name) != null) throw new System.Runtime.InteropServices.COMException("A table named " + name + " exists already.", unchecked((int)0x80040352));
        }

        internal void Remove(MemoryTable table)
        {
            Tables.Remove(table);
            Drop(table.Name);
        }

        #endregion

        #region IWorkspaceEdit

        public void StartEditing(bool withUndoRedo)
        {
            if (m_editing) throw new InvalidOperationException("The workspace is being edited already.");
            m_editing = true;
            m_sessionRows = new Dictionary<MemoryTable, SortedDictionary<int, object[]>>();
        }

        public void StopEditing(bool saveEdits)
        {
            m_editing = false;
            m_editLevel = 0;
            // Edits not saved stay out of the documents on disk.
            if (saveEdits) SaveUnsavedRows();
            else
            {
                PutBack(m_sessionRows);
                m_unsavedRows.Clear();
            }
            m_sessionRows = m_operationRows = null;
        }

        public void StartEditOperation()
        {
            if (m_editLevel++ == 0) m_operationRows = new Dictionary<MemoryTable, SortedDictionary<int, object[]>>();
        }

        public void StopEditOperation()
        {
            if (m_editLevel > 0 && --m_editLevel == 0) m_operationRows = null;
        }

        public void AbortEditOperation()
        {
            if (m_editLevel > 0 && --m_editLevel == 0)
            {
                PutBack(m_operationRows);
                m_operationRows = null;
            }
        }

        /// <summary>Keeps the table's rows as they stand, the first time the running edit session or operation changes them.</summary>
        internal void BeforeRowsChange(MemoryTable table)
        {
            foreach (var kept in new[] { m_sessionRows, m_operationRows })
                if (kept != null && !kept.ContainsKey(table))
                    kept[table] = new SortedDictionary<int, object[]>(table.Rows.ToDictionary(r => r.Key, r => (object[])r.Value.Clone()));
        }

        private void PutBack(Dictionary<MemoryTable, SortedDictionary<int, object[]>> rows)
        {
            if (rows == null) return;
            foreach (var table in rows.Keys.Where(Tables.Contains))
            {
                table.Rows.Clear();
                foreach (var row in rows[table]) table.Rows[row.Key] = row.Value;
                SaveRows(table);
            }
        }

        public bool IsBeingEdited() => m_editing;

        public void HasEdits(ref bool pHasEdits)
        {
            pHasEdits = m_editing && Tables.Any(t => t.Changed);
        }

        /// <summary>
        /// Undo and redo always throw here, unlike ArcObjects, which steps back and forth through
        /// the completed edit operations of the session when undo and redo are enabled.
        /// </summary>
        public void UndoEditOperation()
        {
            throw new NotSupportedException("The in-memory workspace keeps no undo history.");
        }

        public void RedoEditOperation()
        {
            throw new NotSupportedException("The in-memory workspace keeps no undo history.");
        }

        /// <summary>
        /// Enabling and disabling undo and redo do nothing in this stub, since it keeps no undo
        /// history to switch on or off.
        /// </summary>
        public void EnableUndoRedo()
        {
        }

        public void DisableUndoRedo()
        {
        }

        #endregion

        #region IWorkspaceDomains

        public IEnumDomain Domains => new EnumDomainClass(DomainList.ToList());

        public IDomain get_DomainByName(string domainName)
        {
            return DomainList.FirstOrDefault(d => string.Equals(d.Name, domainName, StringComparison.OrdinalIgnoreCase));
        }

        public IndexedProperty<string, IDomain> DomainByName => new IndexedProperty<string, IDomain>(get_DomainByName);

        public int AddDomain(IDomain Domain)
        {
            if (get_DomainByName(Domain.Name) != null) throw new ArgumentException("A domain named " + Domain.Name + " exists already.");
            DomainList.Add(Domain);
            if (Domain is CodedValueDomainClass coded) coded.DomainID = DomainList.Count;
            SaveSchema();
            return DomainList.Count;
        }

        public void DeleteDomain(string domainName)
        {
            DomainList.RemoveAll(d => string.Equals(d.Name, domainName, StringComparison.OrdinalIgnoreCase));
            SaveSchema();
        }

        public void AlterDomain(IDomain Domain)
        {
            int index = DomainList.FindIndex(d => string.Equals(d.Name, Domain.Name, StringComparison.OrdinalIgnoreCase));
            if (index < 0) throw new ArgumentException("No domain named " + Domain.Name);
            DomainList[index] = Domain;
            SaveSchema();
        }

        #endregion

        #region IDataset

        public string BrowseName { get; set; }
        public string Category => "In-memory workspace";
        public IName FullName => new WorkspaceNameClass { PathName = PathName, Workspace = this };
        public string Name => Path.GetFileName(PathName ?? string.Empty);
        public IEnumDataset Subsets => get_Datasets(esriDatasetType.esriDTAny);
        esriDatasetType IDataset.Type => esriDatasetType.esriDTContainer;
        public IWorkspace Workspace => this;
        public bool CanCopy() => false;
        public bool CanDelete() => true;
        public bool CanRename() => false;

        public IDataset Copy(string copyName, IWorkspace copyWorkspace)
        {
            throw new NotSupportedException("A workspace cannot be copied.");
        }

        public void Delete()
        {
            Tables.Clear();
            DeleteDocuments();
            Forget(PathName);
        }

        public void Rename(string Name)
        {
            throw new NotSupportedException("A workspace cannot be renamed.");
        }

        #endregion

        #region ISQLSyntax

        public string GetFunctionName(esriSQLFunctionName sqlFunc)
        {
            switch (sqlFunc.ToString())
            {
                case "esriSQL_UPPER": return "UPPER";
                case "esriSQL_LOWER": return "LOWER";
                case "esriSQL_UCASE": return "UCASE";
                case "esriSQL_LCASE": return "LCASE";
                case "esriSQL_CHARLENGTH": return "LEN";
                case "esriSQL_TRIM": return "TRIM";
                default: return string.Empty;
            }
        }

        public string GetSpecialCharacter(esriSQLSpecialCharacters sqlSC)
        {
            switch (sqlSC.ToString())
            {
                case "esriSQL_WildcardManyMatch": return "%";
                case "esriSQL_WildcardSingleMatch": return "_";
                case "esriSQL_DelimitedIdentifierPrefix": return "\"";
                case "esriSQL_DelimitedIdentifierSuffix": return "\"";
                case "esriSQL_EscapeKeyPrefix": return "{";
                case "esriSQL_EscapeKeySuffix": return "}";
                default: return string.Empty;
            }
        }

        public string QualifyColumnName(string tableName, string ColumnName)
        {
            return string.IsNullOrEmpty(tableName) ? ColumnName : tableName + "." + ColumnName;
        }

        public string QualifyTableName(string dbName, string ownerName, string tableName)
        {
            return tableName;
        }

        public void ParseColumnName(string FullName, out string dbName, out string ownerName, out string tableName, out string ColumnName)
        {
            dbName = ownerName = string.Empty;
            int dot = FullName.LastIndexOf('.');
            tableName = dot >= 0 ? FullName.Substring(0, dot) : string.Empty;
            ColumnName = dot >= 0 ? FullName.Substring(dot + 1) : FullName;
        }

        public void ParseTableName(string FullName, out string dbName, out string ownerName, out string tableName)
        {
            dbName = ownerName = string.Empty;
            int dot = FullName.LastIndexOf('.');
            tableName = dot >= 0 ? FullName.Substring(dot + 1) : FullName;
        }

        public bool GetIdentifierCase() => false;
        public bool GetDelimitedIdentifierCase() => false;
        public string GetInvalidCharacters() => " `~@#$%^&*()-+=|\\,<>?/{}.!'[]:;\"";
        public string GetInvalidStartingCharacters() => " `~@#$%^&*()-+=|\\,<>?/{}.!'[]:;0123456789_\"";

        #endregion

        public IDataElement GetDatasetDataElement(IDatasetName datasetName, IDEBrowseOptions BrowseOptions)
    {
        return new DataElementClass(OpenTable(datasetName.Name));
    }

    public int ClassCount => Tables.OfType<IFeatureClass>().Count();

    public IFeatureClass get_Class(int Index) => Tables.OfType<IFeatureClass>().ElementAt(Index);

    public IFeatureClass get_ClassByName(string Name) => FindTable(Name) as IFeatureClass;

    public override string ToString() => PathName;
    }
}
