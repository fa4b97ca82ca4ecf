using System;
using System.Text;

namespace FOG.Project
{
    using global::System.Data.OleDb;
    using global::System.Collections.ObjectModel;
    using global::System.Xml;
    /// <summary>
    /// Runs table DDL and DELETE against an Access database through the Jet 4.0 OLE DB provider.
    /// </summary>
    public class MSAccessDatabaseManager : DatabaseManager
    {
        #region Constructors

        /// <summary>
        /// The path is placed in double quotes so that paths containing spaces or semicolons stay
        /// one Data Source value.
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
            // When the connection cannot be opened the method silently does nothing. If
            // ExecuteNonQuery throws, Close is skipped and the connection stays open.
            if (Open())
            {
                StringBuilder createTableSQL = new StringBuilder();

                createTableSQL.AppendLine(string.Format("CREATE TABLE {0}", QuoteIdentifier(table.TableName)));
                createTableSQL.AppendLine("(");

                bool firstColumn = true;
                foreach (var column in table.Columns)
                {
                    if (!firstColumn)
                    {
                        createTableSQL.Append(", ");
                    }
                    firstColumn = false;
                    // Each column is written as its quoted name followed by the size in
                    // parentheses.
                    createTableSQL.AppendFormat("{0} ({1})", QuoteIdentifier(column.ColumnName), column.ColumnSize);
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
        /// Wraps a name in square brackets and doubles any closing bracket, so a name like a]b
        /// becomes [a]]b]. A null name yields [].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        #endregion
    }
}
