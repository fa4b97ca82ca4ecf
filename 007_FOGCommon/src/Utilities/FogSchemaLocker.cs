using System;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common.Utilities
{
    /// <summary>
    /// Holds a schema lock taken by a derived class and gives it back (to a shared lock) on
    /// Dispose.
    /// </summary>
    public abstract class FogSchemaLocker : IDisposable
    {
        /// <summary>
        /// The lock taken; null when nothing was locked.
        /// </summary>
        protected ISchemaLock m_schemaLock;

        public void Dispose()
        {
            if (m_schemaLock != null)
            {
                m_schemaLock.ChangeSchemaLock(esriSchemaLock.esriSharedSchemaLock);
                m_schemaLock = null;
            }
        }
    }
}
