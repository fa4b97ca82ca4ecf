// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (EnumSchemaLockInfoClass).
namespace ESRI.ArcGIS.Geodatabase
{
    public class EnumSchemaLockInfoClass : IEnumSchemaLockInfo, ISchemaLockInfo
    {
        private bool m_done;

        public EnumSchemaLockInfoClass(string tableName, esriSchemaLock schemaLock)
        {
            TableName = tableName;
            SchemaLockType = schemaLock;
        }

        public esriSchemaLock SchemaLockType { get; }
        public string TableName { get; }
        public string UserName => System.Environment.UserName;

        /// <summary>
        /// Gives only this one lock, where ArcObjects lists every schema lock held on the dataset.
        /// </summary>
        public ISchemaLockInfo Next()
        {
            if (m_done) return null;
            m_done = true;
            return this;
        }

        public void Reset()
        {
            m_done = false;
        }
    }
}
