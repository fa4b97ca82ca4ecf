using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.ExportImport.Core;

namespace FOG.Project.Network.Construction.Naming
{
    /// <summary>
    /// Ids found more than once, by the dataset holding them and the dataset holding the same id
    /// again (the dataset itself when the id repeats inside it), with the total count of each id.
    /// </summary>
    public class FogModelDuplicatedIds : IFogModelDuplicatedIds
    {
        private readonly SortedDictionary<string, IDictionary<string, IDictionary<string, int>>> m_duplicates =
            new SortedDictionary<string, IDictionary<string, IDictionary<string, int>>>();

        public void Add(string datasetName, string duplicatingDatasetName, string id, int totalOccurances)
        {
            IDictionary<string, IDictionary<string, int>> byDuplicatingDataset;
            if (!m_duplicates.TryGetValue(datasetName, out byDuplicatingDataset))
            {
                byDuplicatingDataset = new SortedDictionary<string, IDictionary<string, int>>();
                m_duplicates.Add(datasetName, byDuplicatingDataset);
            }
            IDictionary<string, int> ids;
            if (!byDuplicatingDataset.TryGetValue(duplicatingDatasetName, out ids))
            {
                ids = new SortedDictionary<string, int>();
                byDuplicatingDataset.Add(duplicatingDatasetName, ids);
            }
            ids[id] = totalOccurances;
        }

        public bool IsAnyDuplication
        {
            get { return m_duplicates.Count > 0; }
        }

        public int DatasetsWithDuplicationsCount
        {
            get { return m_duplicates.Count; }
        }

        public IEnumerable<string> SourceDatasetNames
        {
            get { return m_duplicates.Keys; }
        }

        public IEnumerable<string> GetDuplicatingDatasetNames(string datasetName)
        {
            IDictionary<string, IDictionary<string, int>> byDuplicatingDataset;
            return m_duplicates.TryGetValue(datasetName, out byDuplicatingDataset)
                ? byDuplicatingDataset.Keys
                : Enumerable.Empty<string>();
        }

        public IEnumerable<IFogUniqueRowId> GetDuplicatingIds(string datasetName, string duplicatingDataset)
        {
            return GetIds(datasetName, duplicatingDataset).Keys.Select(id => (IFogUniqueRowId)new StringUniqueRowId { Id = id });
        }

        public IEnumerable<IIdDuplicationOccurances> GetDuplications(string datasetName, string duplicatingDataset)
        {
            return GetIds(datasetName, duplicatingDataset).Select(idCount => (IIdDuplicationOccurances)new IdDuplicationOccurances
            {
                Id = new StringUniqueRowId { Id = idCount.Key },
                TotalOccurances = idCount.Value
            });
        }

        public IDictionary<string, IDictionary<string, IDictionary<string, int>>> ToOldCompatibleRepresentation()
        {
            return m_duplicates;
        }

        public int GetDuplicatingIdsCount(string datasetName, string duplicatingDataset)
        {
            return GetIds(datasetName, duplicatingDataset).Count;
        }

        private IDictionary<string, int> GetIds(string datasetName, string duplicatingDataset)
        {
            IDictionary<string, IDictionary<string, int>> byDuplicatingDataset;
            IDictionary<string, int> ids;
            if (m_duplicates.TryGetValue(datasetName, out byDuplicatingDataset)
                && byDuplicatingDataset.TryGetValue(duplicatingDataset, out ids))
            {
                return ids;
            }
            return new Dictionary<string, int>();
        }

        private sealed class IdDuplicationOccurances : IIdDuplicationOccurances
        {
            public IFogUniqueRowId Id { get; set; }

            public int TotalOccurances { get; set; }
        }
    }
}
