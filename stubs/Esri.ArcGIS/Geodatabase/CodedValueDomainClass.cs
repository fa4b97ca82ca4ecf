// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (CodedValueDomainClass).
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A domain of coded values, each with a name.</summary>
    public class CodedValueDomainClass : ICodedValueDomain, IDomain
    {
        private readonly List<KeyValuePair<object, string>> m_codes = new List<KeyValuePair<object, string>>();

        public string Name { get; set; }
        public string Description { get; set; }
        public esriFieldType FieldType { get; set; } = esriFieldType.esriFieldTypeString;
        public esriMergePolicyType MergePolicy { get; set; } = esriMergePolicyType.esriMPTDefaultValue;
        public esriSplitPolicyType SplitPolicy { get; set; } = esriSplitPolicyType.esriSPTDefaultValue;
        public esriDomainType Type => esriDomainType.esriDTCodedValue;
        public string Owner { get; set; }
        public int DomainID { get; internal set; }

        public int CodeCount => m_codes.Count;

        public string get_Name(int Index) => m_codes[Index].Value;

        public object get_Value(int Index) => m_codes[Index].Key;

        IndexedProperty<int, string> ICodedValueDomain.Name => new IndexedProperty<int, string>(get_Name);

        public IndexedProperty<int, object> Value => new IndexedProperty<int, object>(get_Value);

        public void AddCode(object Value, string Name)
        {
            if (m_codes.Any(c => Equals(Convert.ToString(c.Key), Convert.ToString(Value))))
                throw new ArgumentException("The code exists already.");
            m_codes.Add(new KeyValuePair<object, string>(Value, Name));
        }

        public void DeleteCode(object Value)
        {
            m_codes.RemoveAll(c => Equals(Convert.ToString(c.Key), Convert.ToString(Value)));
        }

        public bool MemberOf(object Value)
        {
            return m_codes.Any(c => Equals(Convert.ToString(c.Key, System.Globalization.CultureInfo.InvariantCulture), Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture)));
        }
    }
}
