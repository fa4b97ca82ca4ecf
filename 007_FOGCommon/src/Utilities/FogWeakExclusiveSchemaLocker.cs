using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common.Utilities
{
    /// <summary>
    /// Class to lock schema exclusive if possible but no exception is thrown upon failure
    /// </summary>
    public class FogWeakExclusiveSchemaLocker : FogSchemaLocker
    {
        public FogWeakExclusiveSchemaLocker(IFeatureClass featureClass)
        {
            TryLockExclusive(featureClass);
        }
        
        private void TryLockExclusive(IFeatureClass featureClass)
        {
            // A feature class that does not support schema locks yields null here, and the
            // constructor then succeeds without locking.
            m_schemaLock = featureClass as ISchemaLock;
            if (m_schemaLock == null)
            {
                // nothing to do 
                return;
            }

            IEnumSchemaLockInfo lockInfos;
            m_schemaLock.GetCurrentSchemaLocks(out lockInfos);

            bool somebodyAlreadyHasSharedLock = false;
            // Any single entry returned by the enumerator counts as an existing lock, so the
            // exclusive lock is only requested when no locks are listed at all.
            while (lockInfos.Next() != null)
            {
                somebodyAlreadyHasSharedLock = true;
                break;
            }

            if (somebodyAlreadyHasSharedLock)
            {
                // another lock is present, so the schema is left unlocked
                m_schemaLock = null;
                return;
            }

            m_schemaLock.ChangeSchemaLock(esriSchemaLock.esriExclusiveSchemaLock);

        }
    }
}
