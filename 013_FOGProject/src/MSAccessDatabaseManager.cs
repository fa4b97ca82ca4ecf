/*
 * Runs table DDL and DELETE statements against a Microsoft Access database through the Jet OLE DB
 * provider. Each public method opens the shared connection, builds one SQL statement with
 * bracket-quoted names, executes it and closes the connection. If Open fails, the method silently
 * does nothing. CreateTable derives each column's Jet type and constraints from the stored column
 * descriptions.
 */
using System;
using System.Text;

namespace FOG.Project
{
    using global::System.Data.OleDb;
    using global::System.Collections.ObjectModel;
    using global::System.Xml;
    public class MSAccessDatabaseManager : DatabaseManager
    {
        #region Constructors

        /// <summary>
        /// The path is placed inside double quotes in the Jet 4.0 connection string.
        /// </summary>
        public MSAccessDatabaseManager(string mdbPath) : this(new OleDbConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\"", mdbPath)))
        {
        }

        public MSAccessDatabaseManager(OleDbConnection connection) : base(connection)
        {
        }

        #endregion              

        #region Public Methods

        #region Implemented abstract methods of base class

        /**
         * http://msdn.microsoft.com/en-us/library/bb241156.aspx
         */
        public override void CreateTable(DatabaseTable table)
        {
            // Close runs after the command even if the connection was open before the call, so a
            // connection the caller opened ends up closed.
            if (Open())
            {
                StringBuilder createTableSQL = new StringBuilder();

                createTableSQL.AppendLine(string.Format("CREATE TABLE {0}", QuoteIdentifier(table.TableName)));
                createTableSQL.AppendLine("(");

                // Puts a comma before every column except the first.
                bool firstColumn = true;
                foreach (var column in table.Columns)
                {
                    if (!firstColumn)
                    {
                        createTableSQL.Append(", ");
                    }
                    firstColumn = false;
                    // Each column is written as its quoted name followed by its Jet type.
                    createTableSQL.AppendFormat("{0} {1}", QuoteIdentifier(column.ColumnName), GetJetTypeName(column));
                    // Constraint keywords always come in this order. For example, a non-nullable
                    // Integer key column ID with auto-increment gives [ID] LONG NOT NULL PRIMARY
                    // KEY AUTOINCREMENT.
                    if (column.IsUnique)
                    {
                        createTableSQL.Append(" UNIQUE");
                    }
                    if (!column.AllowDBNull)
                    {
                        createTableSQL.Append(" NOT NULL");
                    }
                    if (column.IsKey)
                    {
                        createTableSQL.Append(" PRIMARY KEY");
                    }
                    if (column.IsAutoIncrement)
                    {
                        createTableSQL.Append(" AUTOINCREMENT");
                    }
                    createTableSQL.AppendLine();
                }
                createTableSQL.AppendLine(")");

                // The connection must be an OleDbConnection for this cast, although the base class
                // accepts any DbConnection.
                OleDbCommand cmd = new OleDbCommand(createTableSQL.ToString(), (OleDbConnection)m_connection);
                cmd.ExecuteNonQuery();

                Close();
            }
        }

        /**
         * http://msdn.microsoft.com/en-us/library/bb243464.aspx
         */
        public override void DropTable(DatabaseTable table)
        {
            if (Open())
            {
                OleDbCommand cmd = new OleDbCommand(string.Format("DROP TABLE {0}", QuoteIdentifier(table.TableName)), (OleDbConnection)m_connection);
                cmd.ExecuteNonQuery();

                Close();
            }
        }

        /**
         * http://msdn.microsoft.com/en-us/library/bb208665.aspx
         */
        public override void ClearTable(string tableName)
        {
            if (Open())
            {
                OleDbCommand cmd = new OleDbCommand(string.Format("DELETE FROM {0}", QuoteIdentifier(tableName)), (OleDbConnection)m_connection);
                cmd.ExecuteNonQuery();

                Close();
            }
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Wraps the name in brackets and doubles any closing bracket inside it, so a]b becomes
        /// [a]]b]; null becomes [].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// The Jet SQL type of a column from its OLE DB provider type. Text and binary columns
        /// carry their size, long ones become MEMO or LONGBINARY.
        /// </summary>
        private static string GetJetTypeName(DatabaseColumn column)
        {
            // Numeric with precision 10 and scale 2 gives DECIMAL (10, 2). A non-long VarWChar of
            // size 50 falls to the default and gives TEXT (50). Any type not listed is treated as
            // text.
            switch ((OleDbType)column.ProviderType)
            {
                case OleDbType.Boolean: return "BIT";
                case OleDbType.UnsignedTinyInt: return "BYTE";
                case OleDbType.SmallInt: return "SHORT";
                case OleDbType.Integer: return "LONG";
                case OleDbType.Single: return "SINGLE";
                case OleDbType.Double: return "DOUBLE";
                case OleDbType.Currency: return "CURRENCY";
                case OleDbType.Date: return "DATETIME";
                case OleDbType.Guid: return "GUID";
                case OleDbType.Numeric: return string.Format("DECIMAL ({0}, {1})", column.NumericPrecision, column.NumericScale);
                case OleDbType.Binary:
                case OleDbType.VarBinary:
                case OleDbType.LongVarBinary: return column.IsLong ? "LONGBINARY" : string.Format("BINARY ({0})", column.ColumnSize);
                default: return column.IsLong ? "MEMO" : string.Format("TEXT ({0})", column.ColumnSize);
            }
        }

        #endregion
    }
}
