/*
 * Holds an exclusive schema lock on a dataset for the lifetime of a using block and downgrades it
 * to a shared lock on Dispose.
 */
using System;
using ESRI.ArcGIS.Geodatabase;

namespace Fog.LegacySupport.Updater
{
    internal class DatasetSchemaLock : IDisposable
    {
        private readonly ISchemaLock m_lock = null;

        public DatasetSchemaLock(IDataset dataset)
        {
            // Throws InvalidCastException if the dataset does not implement ISchemaLock.
            m_lock = (ISchemaLock)dataset;
            m_lock.ChangeSchemaLock(esriSchemaLock.esriExclusiveSchemaLock);
        }

        #region IDisposable Members

        public void Dispose()
        {
            // release exclusive schema lock
            m_lock.ChangeSchemaLock(esriSchemaLock.esriSharedSchemaLock);
        }

        #endregion
    }
}
