// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (RecordSetClass).
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>The rows of a table a filter selects, written as XML when serialized.</summary>
    public class RecordSetClass : IRecordSet2, IRecordSetInit, IXmlContent
    {
        private ITable m_table;
        private IQueryFilter m_filter;

        public void SetSourceTable(ITable Table, IQueryFilter QueryFilter)
        {
            m_table = Table;
            m_filter = QueryFilter;
        }

        public IFields Fields => m_table.Fields;

        public ICursor get_Cursor(bool Recycling) => m_table.Search(m_filter, Recycling);

        /// <summary>
        /// This XML layout belongs to this stub: the library's RecordSet serializes to the ArcGIS
        /// XML schema and writes geometries as XML elements, not as the WKT text written below.
        /// </summary>
        public XElement ToXml()
        {
            var rows = new XElement("Records");
            var cursor = get_Cursor(false);
            for (IRow row = cursor.NextRow(); row != null; row = cursor.NextRow())
            {
                var record = new XElement("Record");
                for (int i = 0; i < Fields.FieldCount; i++)
                {
                    object value = row.get_Value(i);
                    string text = value is IGeometry g ? NtsBridge.ToNts(g).AsText() : Convert.ToString(value, CultureInfo.InvariantCulture);
                    record.Add(new XElement("Value", new XAttribute("field", Fields.get_Field(i).Name), text));
                }
                rows.Add(record);
            }
            return new XElement("RecordSet",
                new XElement("Fields", Enumerable.Range(0, Fields.FieldCount).Select(i => new XElement("Field", new XAttribute("name", Fields.get_Field(i).Name), new XAttribute("type", Fields.get_Field(i).Type)))),
                rows);
        }
    }
}
