/*
 * A list of table descriptions that serializes to XML under a Tables root element.
 */
using System.Collections.Generic;

namespace FOG.Project
{
    using global::System.Xml;
    using global::System.Xml.Serialization;
    [XmlRoot("Tables")]
    public class DatabaseTables : List<DatabaseTable>
    {
    }
}
