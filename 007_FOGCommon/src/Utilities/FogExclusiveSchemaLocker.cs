/*
 * Takes an exclusive schema lock on a table as soon as it is constructed.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common.Utilities
{
    public class FogExclusiveSchemaLocker : FogSchemaLocker
    {
        public FogExclusiveSchemaLocker(ITable table)
        {
            LockExclusive(table);
        }

        private void LockExclusive(ITable table)
        {
            try
            {
                m_schemaLock = table as ISchemaLock;
                // Tables without ISchemaLock are left unlocked with a null lock, not treated as an
                // error.
                if (m_schemaLock == null)
                {
                    // nothing to do 
                    return;
                }
            
                m_schemaLock.ChangeSchemaLock(esriSchemaLock.esriExclusiveSchemaLock);
            }
            catch (System.Exception ex)
            {
                // Any lock failure is rethrown with the dataset's name.
                throw new FogSchemaLockException(ex, ((IDataset)table).Name);
            }
        }
    }
}
