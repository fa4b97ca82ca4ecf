/*
 * References a table that a property's values are looked up in, giving the ID field and the field
 * to show. The two-argument constructor uses the ID field for both, so PropertyLookupTable("T",
 * "Code") has LookupFieldName "Code".
 */
using FOG.Interfaces;

namespace FOG.Project
{
    public class PropertyLookupTable : ILookupTableReference
    {
        public PropertyLookupTable(string tableName, string idFieldName)
            : this(tableName, idFieldName, idFieldName)
        {
        }

        public PropertyLookupTable(string tableName, string idFieldName, string lookupFieldName)
        {
            TableName = tableName;
            IdFieldName = idFieldName;
            LookupFieldName = lookupFieldName;
        }
        public string TableName { get; private set; }
        public string IdFieldName { get; private set; }
        public string LookupFieldName { get; private set; }
    }
}
