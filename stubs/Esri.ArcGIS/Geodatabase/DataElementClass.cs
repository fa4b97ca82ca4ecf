// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (DataElementClass).
using System.Linq;
using System.Xml.Linq;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>The description of a dataset: its name, kind and fields.</summary>
    public class DataElementClass : IDataElement, IXmlContent
    {
        private readonly ITable m_table;

        /// <summary>
        /// ArcObjects' DataElementClass has only a parameterless constructor and is filled in
        /// through IDataElement; this one takes its name and catalog path from the table it is
        /// given.
        /// </summary>
        public DataElementClass(ITable table)
        {
            m_table = table;
            Name = ((IDataset)table).Name;
            CatalogPath = ((IDataset)table).Workspace.PathName + "\\" + Name;
        }

        public string Name { get; set; }
        public string CatalogPath { get; set; }
        public string Type => m_table is IFeatureClass ? "DEFeatureClass" : "DETable";

        public XElement ToXml()
        {
            return new XElement(Type, new XAttribute("name", Name), new XAttribute("path", CatalogPath),
                new XElement("Fields", Enumerable.Range(0, m_table.Fields.FieldCount).Select(i => new XElement("Field",
                    new XAttribute("name", m_table.Fields.get_Field(i).Name),
                    new XAttribute("type", m_table.Fields.get_Field(i).Type),
                    new XAttribute("length", m_table.Fields.get_Field(i).Length)))));
        }
    }
}
