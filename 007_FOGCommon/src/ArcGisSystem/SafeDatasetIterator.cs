/*
 * Enumerates the datasets of one type in a workspace, opening each by its name and skipping those
 * whose opening throws an SEHException, with their names gathered for the caller. Initalize must
 * set the workspace and type before enumeration starts, and each enumeration takes a fresh name
 * enumerator from the workspace and releases it when done.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common
{
    public class SafeDatasetIterator : IEnumerable<IDataset>, IDisposable
    {
        /// <summary>
        /// With the check in GetNextDataset, ten SEHExceptions in a row while fetching one dataset
        /// are skipped and the eleventh is rethrown.
        /// </summary>
        private const int MAX_EXCEPTION_HANDLING_ATTEMPT = 10;

        public SafeDatasetIterator()
        {
            FailedDatasetNames = new List<string>();
        }

        public IWorkspace Workspace { get; private set; }

        public esriDatasetType DatasetType { get; private set; }

        ~SafeDatasetIterator()
        {
            Dispose(false);
        }

        public void Initalize(IWorkspace workspace, esriDatasetType datasetType)
        {
            Workspace = workspace;
            DatasetType = datasetType;
        }

        /// <summary>
        /// Entries build up over every enumeration and are never cleared.
        /// </summary>
        public IList<string> FailedDatasetNames { get; private set; }

        public IEnumerator<IDataset> GetEnumerator()
        {
            return GetEnumeratorViaDatasetNames();
        }

        private IEnumerator<IDataset> GetEnumeratorViaDatasetNames()
        {
            // This runs on the first MoveNext, not when GetEnumerator is called, so Workspace must
            // be set by then.
            var enumDatasetName = Workspace.get_DatasetNames(DatasetType);
            try
            {
                enumDatasetName.Reset();

                IDataset dataset;
                while ((dataset = GetNextDataset(enumDatasetName)) != null)
                {
                    yield return dataset;
                }
            }
            finally
            {
                // This is reached when the loop ends or when the enumerator is disposed early, as
                // foreach does.
                if (Marshal.IsComObject(enumDatasetName))
                {
                    Marshal.ReleaseComObject(enumDatasetName);
                }
            }
        }

        private IDataset GetNextDataset(IEnumDatasetName enumDatasetName)
        {
            IDatasetName datasetName;

            var count = 0;
            while (true)
            {
                datasetName = null;
                try
                {
                    datasetName = enumDatasetName.Next();
                    // A null name marks the end and becomes the null that stops the caller's loop.
                    return datasetName == null ? null : (IDataset)((IName)datasetName).Open();
                }
                catch (SEHException)
                {
                    if (count++ >= MAX_EXCEPTION_HANDLING_ATTEMPT)
                    {
                        throw;
                    }
                    // Next has already moved past the failing name, so the retry goes on with the
                    // following dataset; a failure inside Next leaves no name to record.
                    if (datasetName != null)
                    {
                        FailedDatasetNames.Add(datasetName.Name);
                    }
                    continue;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }
            // Only the reference is dropped; the workspace object is not released.
            Workspace = null;
        }
    }
}
