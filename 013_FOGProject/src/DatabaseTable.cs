using System;
using System.Xml.Serialization;

namespace FOG.Project
{
    /// <summary>
    /// Describes one database table by its name and columns, and round-trips it through XML.
    /// </summary>
    [Serializable]
    [XmlRoot("Table")]
    public class DatabaseTable
    {
        public DatabaseTable()
        {
            Columns = new DatabaseColumns();
        }

        [XmlAttribute("TableName")]
        public string TableName { get; set; }

        [XmlArray("Columns")]
        [XmlArrayItem("Column")]
        public DatabaseColumns Columns { get; set; }
    }
}
