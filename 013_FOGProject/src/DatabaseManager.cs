/*
 * Base for classes that run table DDL against a DbConnection. Subclasses implement create, drop
 * and clear, and use Open and Close around each command. The connection is held in one field that
 * the constructor or the property sets, and it may be null.
 */
namespace FOG.Project
{
    using global::System.Data.Common;
    public abstract class DatabaseManager
    {
        #region Members

        protected DbConnection m_connection;

        #endregion

        #region Constructors

        public DatabaseManager()
        {
        }

        public DatabaseManager(DbConnection connection) : this()
        {
            m_connection = connection;
        }

        #endregion

        #region Properties

        public DbConnection Connection
        {
            get { return m_connection; }
            set { m_connection = value; }
        }

        #endregion

        #region Common Methods

        /// <summary>
        /// Returns true when the connection ends up open: a closed connection is opened, and any
        /// other state is left as it is. Returns false when there is no connection or when Open
        /// throws; the exception is discarded.
        /// </summary>
        protected bool Open()
        {
            if (m_connection != null)
            {
                try
                {
                    if (m_connection.State == System.Data.ConnectionState.Closed)
                    {
                        m_connection.Open();
                    }
                    return true;
                }
                catch { }
            }
            return false;
        }


        /// <summary>
        /// Mirrors Open. Returns true once the connection is not open, including when it was
        /// already closed, and false for a missing connection or a failing Close.
        /// </summary>
        protected bool Close()
        {
            if (m_connection != null)
            {
                try
                {
                    if (m_connection.State != System.Data.ConnectionState.Closed)
                    {
                        m_connection.Close();
                    }
                    return true;
                }
                catch { }
            }
            return false;
        }

        #endregion

        #region Abstract Methods

        public abstract void CreateTable(DatabaseTable table);

        public abstract void DropTable(DatabaseTable table);

        public abstract void ClearTable(string tableName);

        #endregion
    }
}
