// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (MemoryRow).
using System;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A row of an in-memory table, or a buffer for one not yet stored.</summary>
    public class MemoryRow : IRow, IObject, IRowChanges
    {
        internal object[] Values;
        private object[] m_original;

        internal MemoryRow(MemoryTable table, int oid, object[] values)
        {
            MemoryTable = table;
            OIDValue = oid;
            Values = values;
            m_original = (object[])values.Clone();
            if (oid > 0) Values[table.OidIndex] = oid;
        }

        internal MemoryTable MemoryTable { get; }
        internal int OIDValue { get; set; }

        /// <summary>Made by CreateRow and not yet stored by its caller: its first Store creates it.</summary>
        internal bool PendingCreate { get; set; }

        public IFields Fields => MemoryTable.Fields;

        public object get_Value(int Index)
        {
            if (Index < 0 || Index >= Values.Length) throw new System.Runtime.InteropServices.COMException("The field index is out of range.", unchecked((int)0x80040207));
            return Values[Index] ?? DBNull.Value;
        }

        public virtual void set_Value(int Index, object Value)
        {
            if (Index < 0 || Index >= Values.Length) throw new System.Runtime.InteropServices.COMException("The field index is out of range.", unchecked((int)0x80040207));
            var field = Fields.get_Field(Index);
            if (field.Type == esriFieldType.esriFieldTypeOID) throw new System.Runtime.InteropServices.COMException("The object id cannot be set.", unchecked((int)0x80040353));
            Values[Index] = FieldValues.Coerce(field, Value);
        }

        public IndexedProperty<int, object> Value => new IndexedProperty<int, object>(get_Value, set_Value);

        public bool HasOID => true;
        public int OID => OIDValue;
        public ITable Table => MemoryTable;
        public IObjectClass Class => MemoryTable;

        public void Store()
        {
            MemoryTable.Store(this);
            m_original = (object[])Values.Clone();
        }

        public void Delete()
        {
            MemoryTable.DeleteRow(OIDValue);
        }

        public bool get_ValueChanged(int Index) => !Equals(m_original[Index], Values[Index]);

        public object get_OriginalValue(int Index) => m_original[Index] ?? DBNull.Value;

        public IndexedProperty<int, bool> ValueChanged => new IndexedProperty<int, bool>(get_ValueChanged);

        public IndexedProperty<int, object> OriginalValue => new IndexedProperty<int, object>(get_OriginalValue);
    }
}
