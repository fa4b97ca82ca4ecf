// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (FieldClass).
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A field of a table: name, type, length, nullability, default and domain.</summary>
    public class FieldClass : IFieldEdit, IClone
    {
        private string m_aliasName;
        private bool? m_editable;

        public string Name { get; set; }
        public string AliasName { get => m_aliasName ?? Name; set => m_aliasName = value; }
        public esriFieldType Type { get; set; } = esriFieldType.esriFieldTypeString;
        private int m_length;
        // A field of a fixed-size type reports its size in bytes, as ArcObjects does; others the length given.
        public int Length
        {
            get
            {
                switch (Type)
                {
                    case esriFieldType.esriFieldTypeSmallInteger: return 2;
                    case esriFieldType.esriFieldTypeInteger:
                    case esriFieldType.esriFieldTypeOID:
                    case esriFieldType.esriFieldTypeSingle: return 4;
                    case esriFieldType.esriFieldTypeDouble:
                    case esriFieldType.esriFieldTypeDate: return 8;
                    case esriFieldType.esriFieldTypeGUID:
                    case esriFieldType.esriFieldTypeGlobalID: return 38;
                    default: return m_length;
                }
            }
            set => m_length = value;
        }
        public int Precision { get; set; }
        public int Scale { get; set; }
        public bool IsNullable { get; set; } = true;
        public bool Required { get; set; }
        // The object id is the table's own; ArcObjects reports it not editable unless told otherwise.
        public bool Editable { get => m_editable ?? Type != esriFieldType.esriFieldTypeOID; set => m_editable = value; }
        public object DefaultValue { get; set; } = DBNull.Value;
        public IDomain Domain { get; set; }
        public bool DomainFixed { get; set; }
        public IGeometryDef GeometryDef { get; set; }

        public string Name_2 { set => Name = value; }
        public string AliasName_2 { set => AliasName = value; }
        public esriFieldType Type_2 { set => Type = value; }
        public int Length_2 { set => Length = value; }
        public int Precision_2 { set => Precision = value; }
        public int Scale_2 { set => Scale = value; }
        public bool IsNullable_2 { set => IsNullable = value; }
        public bool Required_2 { set => Required = value; }
        public bool Editable_2 { set => Editable = value; }
        public object DefaultValue_2 { set => DefaultValue = value; }
        public IDomain Domain_2 { set => Domain = value; }
        public IGeometryDef GeometryDef_2 { set => GeometryDef = value; }

        public int VarType
        {
            get
            {
                switch (Type)
                {
                    case esriFieldType.esriFieldTypeSmallInteger: return 2;
                    case esriFieldType.esriFieldTypeInteger:
                    case esriFieldType.esriFieldTypeOID: return 3;
                    case esriFieldType.esriFieldTypeSingle: return 4;
                    case esriFieldType.esriFieldTypeDouble: return 5;
                    case esriFieldType.esriFieldTypeDate: return 7;
                    case esriFieldType.esriFieldTypeString:
                    case esriFieldType.esriFieldTypeGUID:
                    case esriFieldType.esriFieldTypeGlobalID: return 8;
                    default: return 13;
                }
            }
        }

        public bool CheckValue(object Value)
        {
            if (Value == null || Value is DBNull) return IsNullable;
            try
            {
                FieldValues.Coerce(this, Value);
                return Domain == null || Domain.MemberOf(Value);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public IClone Clone()
        {
            return (FieldClass)MemberwiseClone();
        }

        public void Assign(IClone src)
        {
            var other = (FieldClass)src;
            Name = other.Name;
            m_aliasName = other.m_aliasName;
            Type = other.Type;
            Length = other.Length;
            Precision = other.Precision;
            Scale = other.Scale;
            IsNullable = other.IsNullable;
            Required = other.Required;
            m_editable = other.m_editable;
            DefaultValue = other.DefaultValue;
            Domain = other.Domain;
            DomainFixed = other.DomainFixed;
            GeometryDef = other.GeometryDef;
        }

        public bool IsEqual(IClone other)
        {
            return other is IField f && string.Equals(f.Name, Name, StringComparison.OrdinalIgnoreCase) && f.Type == Type && f.Length == Length;
        }

        public bool IsIdentical(IClone other) => ReferenceEquals(this, other);
    }
}
