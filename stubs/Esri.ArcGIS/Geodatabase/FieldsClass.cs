// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (FieldsClass).
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>The ordered fields of a table; names are found without regard to case.</summary>
    public class FieldsClass : IFieldsEdit, IClone
    {
        private readonly List<IField> m_fields = new List<IField>();

        public int FieldCount
        {
            get => m_fields.Count;
            set
            {
                while (m_fields.Count < value) m_fields.Add(null);
                if (m_fields.Count > value) m_fields.RemoveRange(value, m_fields.Count - value);
            }
        }

        public int FieldCount_2 { set => FieldCount = value; }

        public IField get_Field(int Index) => m_fields[Index];

        public IndexedProperty<int, IField> Field => new IndexedProperty<int, IField>(get_Field, set_Field);

        public void set_Field(int Index, IField Field)
        {
            m_fields[Index] = Field;
        }

        public int FindField(string Name)
        {
            if (Name == null) return -1;
            string name = Name.Trim().Trim('[', ']', '"');
            int dot = name.LastIndexOf('.');
            for (int i = 0; i < m_fields.Count; i++)
                if (m_fields[i] != null && string.Equals(m_fields[i].Name, name, StringComparison.OrdinalIgnoreCase)) return i;
            if (dot >= 0) return FindField(name.Substring(dot + 1));
            return -1;
        }

        public int FindFieldByAliasName(string Name)
        {
            for (int i = 0; i < m_fields.Count; i++)
                if (m_fields[i] != null && string.Equals(m_fields[i].AliasName, Name, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        public void AddField(IField Field)
        {
            if (Field == null) throw new ArgumentNullException(nameof(Field));
            if (FindField(Field.Name) >= 0) throw new ArgumentException("A field named " + Field.Name + " exists already.");
            m_fields.Add(Field);
        }

        public void DeleteAllFields()
        {
            m_fields.Clear();
        }

        public void DeleteField(IField Field)
        {
            int index = FindField(Field.Name);
            if (index < 0) throw new ArgumentException("No field named " + Field.Name);
            m_fields.RemoveAt(index);
        }

        public IClone Clone()
        {
            var copy = new FieldsClass();
            copy.m_fields.AddRange(m_fields.Select(f => f is IClone c ? (IField)c.Clone() : f));
            return copy;
        }

        public void Assign(IClone src)
        {
            m_fields.Clear();
            m_fields.AddRange(((FieldsClass)src).m_fields);
        }

        public bool IsEqual(IClone other)
        {
            var fields = other as FieldsClass;
            return fields != null && fields.FieldCount == FieldCount && m_fields.Zip(fields.m_fields, (a, b) => ((IClone)a).IsEqual((IClone)b)).All(e => e);
        }

        public bool IsIdentical(IClone other) => ReferenceEquals(this, other);
    }
}
