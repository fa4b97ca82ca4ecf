// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (SeriesPropertiesClass).
using System;
using System.Collections.Generic;
using System.Globalization;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>One series of a graph: its table and the fields giving x and y.</summary>
    public class SeriesPropertiesClass : ISeriesProperties
    {
        private readonly Dictionary<int, string> m_fields = new Dictionary<int, string>();

        public SeriesPropertiesClass(string typeName)
        {
            TypeName = typeName;
        }

        public string TypeName { get; }
        public object SourceData { get; set; }
        public bool InLegend { get; set; } = true;
        public int CustomColor { get; set; }
        public List<KeyValuePair<object, double>> Values { get; } = new List<KeyValuePair<object, double>>();

        public void SetField(int Index, string FieldName) => m_fields[Index] = FieldName;

        public string GetField(int Index) => m_fields.TryGetValue(Index, out var name) ? name : null;

        internal void Load()
        {
            Values.Clear();
            if (!(SourceData is ITable table) || GetField(0) == null || GetField(1) == null) return;
            int x = table.FindField(GetField(0)), y = table.FindField(GetField(1));
            var cursor = table.Search(null, false);
            for (IRow row = cursor.NextRow(); row != null; row = cursor.NextRow())
            {
                object value = row.get_Value(y);
                if (value == null || value is DBNull) continue;
                Values.Add(new KeyValuePair<object, double>(row.get_Value(x), Convert.ToDouble(value, CultureInfo.InvariantCulture)));
            }
        }
    }
}
