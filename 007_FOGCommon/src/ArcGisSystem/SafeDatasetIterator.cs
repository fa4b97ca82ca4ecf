using System;
using System.Collections;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common
{
    /// <summary>
    /// Goes through the datasets of a workspace, those inside feature datasets included, and
    /// releases the enumerators it opened when disposed.
    /// </summary>
    public sealed class SafeDatasetIterator : IEnumerable<IDataset>, IDisposable
    {
        private readonly List<IEnumDataset> m_openedEnumerators = new List<IEnumDataset>();
        private IWorkspace m_workspace;
        private esriDatasetType m_datasetType;

        /// <summary>
        /// Sets the workspace and the type of datasets to go through (esriDTAny for all).
        /// </summary>
        public void Initalize(IWorkspace workspace, esriDatasetType datasetType)
        {
            m_workspace = workspace;
            m_datasetType = datasetType;
        }

        public IEnumerator<IDataset> GetEnumerator()
        {
            if (m_workspace == null)
            {
                yield break;
            }
            IEnumDataset datasets = m_workspace.get_Datasets(esriDatasetType.esriDTAny);
            foreach (var dataset in Walk(datasets))
            {
                yield return dataset;
            }
        }

        private IEnumerable<IDataset> Walk(IEnumDataset datasets)
        {
            if (datasets == null)
            {
                yield break;
            }
            m_openedEnumerators.Add(datasets);
            datasets.Reset();
            IDataset dataset;
            while ((dataset = datasets.Next()) != null)
            {
                if (m_datasetType == esriDatasetType.esriDTAny || dataset.Type == m_datasetType)
                {
                    yield return dataset;
                }
                if (dataset.Type == esriDatasetType.esriDTFeatureDataset)
                {
                    foreach (var inner in Walk(dataset.Subsets))
                    {
                        yield return inner;
                    }
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            foreach (var enumerator in m_openedEnumerators)
            {
                CommonUtils.ReleaseComObject(enumerator);
            }
            m_openedEnumerators.Clear();
        }
    }
}
