/*
 * Describes one database column as read from an OLE DB schema table row, and XML-serializes it
 * under a Column element with each property as an attribute. Init fills the object from a schema
 * row. MSAccessDatabaseManager then reads these properties to write each column's definition in a
 * CREATE TABLE statement.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Xml;
using System.Xml.Serialization;

namespace FOG.Project
{
    [Serializable]
    [XmlRoot("Column")]
    public class DatabaseColumn
    {
        #region Properties

        [XmlAttribute("ColumnName")]
        public string ColumnName { get; set; }

        [XmlAttribute("ColumnOrdinal")]
        public int ColumnOrdinal { get; set; }

        [XmlAttribute("ColumnSize")]
        public int ColumnSize { get; set; }

        [XmlAttribute("NumericPrecision")]
        public Int16 NumericPrecision { get; set; }

        [XmlAttribute("NumericScale")]
        public Int16 NumericScale { get; set; }

        [XmlAttribute("DataType")]
        public OleDbType DataType { get; set; }

        /// <summary>
        /// Jet type names are chosen from this value, cast to OleDbType, rather than from DataType.
        /// </summary>
        [XmlAttribute("ProviderType")]
        public int ProviderType { get; set; }

        [XmlAttribute("IsLong")]
        public bool IsLong { get; set; }

        [XmlAttribute("AllowDBNull")]
        public bool AllowDBNull { get; set; }

        [XmlAttribute("IsReadOnly")]
        public bool IsReadOnly { get; set; }

        [XmlAttribute("IsRowVersion")]
        public bool IsRowVersion { get; set; }

        [XmlAttribute("IsUnique")]
        public bool IsUnique { get; set; }

        [XmlAttribute("IsKey")]
        public bool IsKey { get; set; }

        [XmlAttribute("IsAutoIncrement")]
        public bool IsAutoIncrement { get; set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Copies the schema-table fields by name with direct casts; a DBNull flag reads as false.
        /// Any other missing column, DBNull value or type mismatch throws, and the empty catch
        /// swallows it, so the fields assigned
        /// before that point keep their new values and the rest keep their old ones.
        /// </summary>
        public void Init(DataRow columnRow)
        {
            try
            {
                // The assignments run in this order. If NumericPrecision holds DBNull, for
                // example, the cast throws after ColumnName, ColumnOrdinal and ColumnSize are set,
                // and ProviderType and every flag keep their earlier values.
                ColumnName = (string)columnRow["ColumnName"];
                ColumnOrdinal = (int)columnRow["ColumnOrdinal"];
                ColumnSize = (int)columnRow["ColumnSize"];
                // Unboxing needs the exact boxed type, so a value stored in the row as Int32
                // throws here even when it would fit in Int16.
                NumericPrecision = (Int16)columnRow["NumericPrecision"];
                NumericScale = (Int16)columnRow["NumericScale"];
                ProviderType = (int)columnRow["ProviderType"];
                // The as bool? test gives null for DBNull or any non-bool value, so these lines
                // never fail on the value itself. A column name missing from the row still throws
                // from the row indexer.
                IsLong = (columnRow["IsLong"] as bool?) ?? false;
                AllowDBNull = (columnRow["AllowDBNull"] as bool?) ?? false;
                IsReadOnly = (columnRow["IsReadOnly"] as bool?) ?? false;
                IsRowVersion = (columnRow["IsRowVersion"] as bool?) ?? false;
                IsUnique = (columnRow["IsUnique"] as bool?) ?? false;
                IsKey = (columnRow["IsKey"] as bool?) ?? false;
                IsAutoIncrement = (columnRow["IsAutoIncrement"] as bool?) ?? false;
            }
            catch
            {
            }
        }

        #endregion
    }
}
