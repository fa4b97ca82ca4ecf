// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (MemoryTable).
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A table of an in-memory workspace: fields, indexes and rows by object id; each change is saved with its workspace.</summary>
    public class MemoryTable : ITable, IObjectClass, IDataset, ISchemaLock, IClassSchemaEdit, IDatasetEdit, IObjectClassEvents_Event
    {
        internal readonly SortedDictionary<int, object[]> Rows = new SortedDictionary<int, object[]>();
        private readonly FieldsClass m_fields;
        private readonly IndexesClass m_indexes = new IndexesClass();
        private int m_nextOid = 1;
        private static int s_nextClassId = 1;
        private esriSchemaLock m_schemaLock = esriSchemaLock.esriSharedSchemaLock;

        public MemoryTable(MemoryWorkspace workspace, string name, IFields fields)
        {
            MemoryWorkspace = workspace;
            Name = name;
            AliasName = name;
            ObjectClassID = s_nextClassId++;
            m_fields = new FieldsClass();
            for (int i = 0; i < fields.FieldCount; i++)
            {
                var field = fields.get_Field(i);
                m_fields.AddField(field is IClone c ? (IField)c.Clone() : field);
            }
            if (FindOidField() < 0)
            {
                // Every table of a geodatabase has an object id.
                var oid = new FieldClass { Name = "OBJECTID", Type = esriFieldType.esriFieldTypeOID, IsNullable = false, Editable = false, Required = true };
                var rebuilt = new List<IField> { oid };
                for (int i = 0; i < m_fields.FieldCount; i++) rebuilt.Add(m_fields.get_Field(i));
                m_fields.DeleteAllFields();
                foreach (var f in rebuilt) m_fields.AddField(f);
            }
        }

        internal MemoryWorkspace MemoryWorkspace { get; private set; }
        internal bool Changed { get; set; }
    internal string FeatureDatasetName { get; set; }

        private int FindOidField()
        {
            for (int i = 0; i < m_fields.FieldCount; i++)
                if (m_fields.get_Field(i).Type == esriFieldType.esriFieldTypeOID) return i;
            return -1;
        }

        internal int OidIndex => FindOidField();

        #region IClass / IObjectClass

        public IFields Fields => m_fields;
        public IIndexes Indexes => m_indexes;
        public bool HasOID => true;
        public string OIDFieldName => m_fields.get_Field(OidIndex).Name;
        /// <summary>
        /// The CLSID comes from this stub type's own GUID, whereas in ArcObjects it is the behavior
        /// class given when the table was created.
        /// </summary>
        public UID CLSID => new UIDClass { Value = "{" + GetType().GUID.ToString().ToUpperInvariant() + "}" };
        public UID EXTCLSID => null;
        public int ObjectClassID { get; }
        public string AliasName { get; internal set; }

        public int FindField(string Name) => m_fields.FindField(Name);

        /// <summary>
        /// This stub gives an empty enumeration for either role, whereas ArcObjects lists the
        /// relationship classes this class takes part in.
        /// </summary>
        public IEnumRelationshipClass get_RelationshipClasses(esriRelRole role) => new EnumRelationshipClassClass();

    public IndexedProperty<esriRelRole, IEnumRelationshipClass> RelationshipClasses => new IndexedProperty<esriRelRole, IEnumRelationshipClass>(get_RelationshipClasses);

        public void AddField(IField Field)
        {
            m_fields.AddField(Field);
            object initial = Field.DefaultValue ?? DBNull.Value;
            foreach (var key in Rows.Keys.ToList())
            {
                var values = Rows[key];
                Array.Resize(ref values, m_fields.FieldCount);
                values[values.Length - 1] = initial;
                Rows[key] = values;
            }
            MemoryWorkspace.SaveSchema();
            MemoryWorkspace.SaveRows(this);
        }

        public void DeleteField(IField Field)
        {
            int index = m_fields.FindField(Field.Name);
            if (index < 0) throw new ArgumentException("No field named " + Field.Name);
            if (index == OidIndex) throw new ArgumentException("The object id field cannot be deleted.");
            m_fields.DeleteField(m_fields.get_Field(index));
            foreach (var key in Rows.Keys.ToList())
            {
                var values = Rows[key].ToList();
                values.RemoveAt(index);
                Rows[key] = values.ToArray();
            }
            m_indexes.Items.RemoveAll(i => i.Fields.FindField(Field.Name) >= 0);
            MemoryWorkspace.SaveSchema();
            MemoryWorkspace.SaveRows(this);
        }

        public void AddIndex(IIndex Index)
        {
            if (m_indexes.Items.Any(i => string.Equals(i.Name, Index.Name, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException("An index named " + Index.Name + " exists already.");
            m_indexes.Items.Add(Index);
            MemoryWorkspace.SaveSchema();
        }

        public void DeleteIndex(IIndex Index)
        {
            m_indexes.Items.RemoveAll(i => string.Equals(i.Name, Index.Name, StringComparison.OrdinalIgnoreCase));
            MemoryWorkspace.SaveSchema();
        }

        #endregion

        #region Rows

        internal virtual MemoryRow NewRowObject(int oid, object[] values) => new MemoryRow(this, oid, values);

        internal object[] NewValues()
        {
            var values = new object[m_fields.FieldCount];
            for (int i = 0; i < values.Length; i++)
            {
                var field = m_fields.get_Field(i);
                values[i] = field.Type == esriFieldType.esriFieldTypeOID || field.Type == esriFieldType.esriFieldTypeGeometry
                    ? DBNull.Value : field.DefaultValue ?? DBNull.Value;
            }
            return values;
        }

        public event IObjectClassEvents_OnCreateEventHandler OnCreate;
        public event IObjectClassEvents_OnChangeEventHandler OnChange;
        public event IObjectClassEvents_OnDeleteEventHandler OnDelete;

        /// <summary>Keeps the row; a row of an insert cursor (not announced) raises no create event, as an insert into a simple class calls no Store.</summary>
        internal int Store(MemoryRow row, bool announce = true)
        {
            int oid = row.OIDValue;
            bool created = oid <= 0 || !Rows.ContainsKey(oid);
            if (created)
            {
                oid = m_nextOid++;
                row.OIDValue = oid;
            }
            var values = (object[])row.Values.Clone();
            values[OidIndex] = oid;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] is IClone clone && values[i] is IGeometry) values[i] = clone.Clone();
                var field = m_fields.get_Field(i);
                if (!field.IsNullable && (values[i] == null || values[i] is DBNull) && field.Type != esriFieldType.esriFieldTypeGeometry)
                    throw new System.Runtime.InteropServices.COMException("The field " + field.Name + " may not be null.", unchecked((int)0x80040354));
            }
            MemoryWorkspace?.BeforeRowsChange(this);
            Rows[oid] = values;
            Changed = true;
            MemoryWorkspace.SaveRows(this);
            if (created && row.PendingCreate || !announce)
            {
            }
            else if (created || row.PendingCreate)
            {
                row.PendingCreate = false;
                OnCreate?.Invoke(row);
                MemoryWorkspace?.RaiseObjectCreated(row);
            }
            else
            {
                OnChange?.Invoke(row);
                MemoryWorkspace?.RaiseObjectChanged(row);
            }
            return oid;
        }

        internal void DeleteRow(int oid)
        {
            MemoryRow row = Load(oid);
            MemoryWorkspace?.BeforeRowsChange(this);
            Rows.Remove(oid);
            Changed = true;
            MemoryWorkspace.SaveRows(this);
            if (row == null) return;
            OnDelete?.Invoke(row);
            MemoryWorkspace?.RaiseObjectDeleted(row);
        }

        internal MemoryRow Load(int oid)
        {
            if (!Rows.TryGetValue(oid, out var values)) return null;
            var copy = (object[])values.Clone();
            for (int i = 0; i < copy.Length; i++)
                if (copy[i] is IClone clone && copy[i] is IGeometry) copy[i] = clone.Clone();
            return NewRowObject(oid, copy);
        }

        /// <summary>A row read back from the workspace's document, under its object id.</summary>
        internal void Restore(int oid, object[] values)
        {
            values[OidIndex] = oid;
            Rows[oid] = values;
            m_nextOid = Math.Max(m_nextOid, oid + 1);
        }

        internal object ValueOf(int oid, string fieldName)
        {
            int index = FindField(fieldName);
            if (index < 0) throw new System.Runtime.InteropServices.COMException("The field " + fieldName + " does not exist.", unchecked((int)0x80040207));
            return Rows[oid][index];
        }

        /// <summary>The object ids of the rows the filter selects, in order.</summary>
        internal List<int> Select(IQueryFilter filter)
        {
            var where = WhereClause.Compile(filter?.WhereClause);
            var spatial = filter as ISpatialFilter;
            var result = new List<int>();
            foreach (var pair in Rows)
            {
                int oid = pair.Key;
                if (!where(name => ValueOf(oid, name))) continue;
                if (spatial?.Geometry != null && !MatchesSpatially(pair.Value, spatial)) continue;
                result.Add(oid);
            }
            return result;
        }

        internal virtual bool MatchesSpatially(object[] values, ISpatialFilter filter) => true;

        public IRow CreateRow()
        {
            var row = NewRowObject(0, NewValues());
            // Stored now to take its object id; its first Store by the caller announces it as created.
            row.PendingCreate = true;
            row.Store();
            return row;
        }

        // A buffer is no stored row: it has no object id yet.
        public IRowBuffer CreateRowBuffer() => NewRowObject(-1, NewValues());

        public IRow GetRow(int OID)
        {
            return Load(OID) ?? throw new System.Runtime.InteropServices.COMException("No row with object id " + OID, unchecked((int)0x80040952));
        }

        /// <summary>
        /// Recycling is ignored here and in Search and Update below, whereas a recycling ArcObjects
        /// cursor reuses one row object for each fetch.
        /// </summary>
        public ICursor GetRows(object oids, bool Recycling)
        {
            var ids = ((System.Collections.IEnumerable)oids).Cast<object>().Select(Convert.ToInt32).Where(Rows.ContainsKey).ToList();
            return new MemoryCursor(this, ids, MemoryCursor.Mode.Search, null);
        }

        public ICursor Search(IQueryFilter QueryFilter, bool Recycling) => new MemoryCursor(this, Select(QueryFilter), MemoryCursor.Mode.Search, QueryFilter);

        public ICursor Update(IQueryFilter QueryFilter, bool Recycling) => new MemoryCursor(this, Select(QueryFilter), MemoryCursor.Mode.Update, QueryFilter);

        /// <summary>
        /// useBuffering is not passed to the cursor, whereas a buffering ArcObjects insert cursor
        /// holds rows until Flush or until it is released.
        /// </summary>
        public ICursor Insert(bool useBuffering) => new MemoryCursor(this, new List<int>(), MemoryCursor.Mode.Insert, null);

        public int RowCount(IQueryFilter QueryFilter) => Select(QueryFilter).Count;

        /// <summary>
        /// selType and selectionContainer are ignored, whereas ArcObjects uses them to decide how
        /// and where the selection is held.
        /// </summary>
        public ISelectionSet Select(IQueryFilter QueryFilter, esriSelectionType selType, esriSelectionOption selOption, IWorkspace selectionContainer)
        {
            var ids = selOption == esriSelectionOption.esriSelectionOptionEmpty ? new List<int>() : Select(QueryFilter);
            if (selOption == esriSelectionOption.esriSelectionOptionOnlyOne) ids = ids.Take(1).ToList();
            return new SelectionSetClass(this, ids);
        }

        public void UpdateSearchedRows(IQueryFilter QueryFilter, IRowBuffer buffer)
        {
            var source = (MemoryRow)buffer;
            var subFields = QueryFilter?.SubFields;
            var indexes = string.IsNullOrWhiteSpace(subFields) || subFields.Trim() == "*"
                ? Enumerable.Range(0, m_fields.FieldCount).Where(i => i != OidIndex).ToList()
                : subFields.Split(',').Select(f => FindField(f.Trim())).Where(i => i >= 0 && i != OidIndex).ToList();
            MemoryWorkspace?.BeforeRowsChange(this);
            foreach (int oid in Select(QueryFilter))
                foreach (int i in indexes)
                    Rows[oid][i] = source.Values[i];
            Changed = true;
            MemoryWorkspace.SaveRows(this);
        }

        public void DeleteSearchedRows(IQueryFilter QueryFilter)
        {
            MemoryWorkspace.Batch(() => { foreach (int oid in Select(QueryFilter)) DeleteRow(oid); });
        }

        #endregion

        #region IDataset

        public string BrowseName { get; set; }
        public virtual string Category => "Table";
        public IName FullName => MakeName();
        public string Name { get; private set; }
        public IEnumDataset Subsets => new EnumDatasetClass(new List<IDataset>());
        public virtual esriDatasetType Type => esriDatasetType.esriDTTable;
        public IWorkspace Workspace => MemoryWorkspace;
        public bool CanCopy() => true;
        public bool CanDelete() => true;
        public bool CanRename() => true;

        public IDataset Copy(string copyName, IWorkspace copyWorkspace)
        {
            var target = (MemoryWorkspace)copyWorkspace;
            var copy = this is MemoryFeatureClass fc
                ? (MemoryTable)target.CreateFeatureClass(copyName, m_fields, null, null, fc.FeatureType, fc.ShapeFieldName, null)
                : (MemoryTable)target.CreateTable(copyName, m_fields, null, null, null);
            foreach (var pair in Rows) copy.Rows[pair.Key] = (object[])pair.Value.Clone();
            copy.m_nextOid = m_nextOid;
            target.SaveRows(copy);
            return copy;
        }

        public void Delete()
        {
            if (m_schemaLock == esriSchemaLock.esriExclusiveSchemaLock && false) return;
            MemoryWorkspace.Remove(this);
        }

        public void Rename(string Name)
        {
            if (MemoryWorkspace.FindTable(Name) != null) throw new ArgumentException("A table named " + Name + " exists already.");
            string oldName = this.Name;
            this.Name = Name;
            MemoryWorkspace.Drop(oldName);
            MemoryWorkspace.SaveRows(this);
        }

        internal DatasetNameClass MakeName()
        {
            return new DatasetNameClass(this);
        }

        #endregion

        #region ISchemaLock, IClassSchemaEdit

        public void ChangeSchemaLock(esriSchemaLock schemaLock)
        {
            // This stub only records the requested lock and never fails, whereas ArcObjects
            // refuses an exclusive lock while other shared locks on the class are held.
            m_schemaLock = schemaLock;
        }

        public void GetCurrentSchemaLocks(out IEnumSchemaLockInfo schemaLockInfo)
        {
            // This stub reports just this table's own lock, whereas ArcObjects lists every lock
            // held on the dataset.
            schemaLockInfo = new EnumSchemaLockInfoClass(Name, m_schemaLock);
        }

        public void AlterAliasName(string Name)
        {
            AliasName = Name;
            MemoryWorkspace.SaveSchema();
        }

        public void AlterFieldAliasName(string FieldName, string AliasName)
        {
            ((IFieldEdit)m_fields.get_Field(RequireField(FieldName))).AliasName = AliasName;
            MemoryWorkspace.SaveSchema();
        }

        public void AlterDomain(string FieldName, IDomain Domain)
        {
            ((IFieldEdit)m_fields.get_Field(RequireField(FieldName))).Domain = Domain;
            MemoryWorkspace.SaveSchema();
        }

        public void AlterDefaultValue(string FieldName, object Value)
        {
            ((IFieldEdit)m_fields.get_Field(RequireField(FieldName))).DefaultValue = Value;
            MemoryWorkspace.SaveSchema();
        }

        private int RequireField(string fieldName)
        {
            int index = FindField(fieldName);
            if (index < 0) throw new ArgumentException("No field named " + fieldName);
            return index;
        }

        #endregion

        public override string ToString() => Name;
    }
}
