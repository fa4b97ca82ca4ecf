/*
 * A list of column descriptions that serializes to XML under a Columns root element.
 */
using System.Collections.Generic;

namespace FOG.Project
{
    using global::System.Xml;
    using global::System.Xml.Serialization;
    [XmlRoot("Columns")]
    public class DatabaseColumns : List<DatabaseColumn>
    {
    }
}
