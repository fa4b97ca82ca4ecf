// Stands in for the ArcObjects library ESRI.ArcGIS.esriSystem (XMLSerializeDataClass).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>Named values an object writes when serialized and reads back by position.</summary>
    public class XMLSerializeDataClass : IXMLSerializeData
    {
        internal readonly List<KeyValuePair<string, object>> Items = new List<KeyValuePair<string, object>>();

        public int Find(string Name) => Items.FindIndex(i => i.Key == Name);
        public void AddBoolean(string Name, bool Value) => Items.Add(new KeyValuePair<string, object>(Name, Value));
        public void AddDouble(string Name, double Value) => Items.Add(new KeyValuePair<string, object>(Name, Value));
        public void AddInteger(string Name, int Value) => Items.Add(new KeyValuePair<string, object>(Name, Value));
        public void AddString(string Name, string Value) => Items.Add(new KeyValuePair<string, object>(Name, Value));
        public void AddObject(string Name, object Value) => Items.Add(new KeyValuePair<string, object>(Name, Value));
        public bool GetBoolean(int Index) => Convert.ToBoolean(Items[Index].Value, CultureInfo.InvariantCulture);
        public double GetDouble(int Index) => Convert.ToDouble(Items[Index].Value, CultureInfo.InvariantCulture);
        public int GetInteger(int Index) => Convert.ToInt32(Items[Index].Value, CultureInfo.InvariantCulture);
        public string GetString(int Index) => Convert.ToString(Items[Index].Value, CultureInfo.InvariantCulture);
        /// <summary>
        /// Namespace and TypeName are ignored in this stub, and the stored value comes back as it
        /// was added; ArcObjects uses them to build the object back from its XML.
        /// </summary>
        public object GetObject(int Index, string Namespace, string TypeName) => Items[Index].Value;
    }
}
