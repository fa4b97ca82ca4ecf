using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Results of a search for duplicated ids across datasets.
    /// </summary>
    public interface IFogModelDuplicatedIds
    {
        bool IsAnyDuplication { get; }

        int DatasetsWithDuplicationsCount { get; }

        /// <summary>
        /// Набор наборов входных данных, для которых найдены дубликаты значений идентификаторов.
        /// </summary>
        IEnumerable<string> SourceDatasetNames { get; }

         /// <summary>
        /// Возвращает набор наборов данных, с которыми дублируются идентификаторы исходного набора.
        /// </summary>
        /// <param name="datasetName">Имя исходного набора данных.</param>
        /// <returns>Набор имен наборов данных.</returns>
        IEnumerable<string> GetDuplicatingDatasetNames(string datasetName);
        /// <summary>
        /// Ids of datasetName that also occur in duplicatingDataset.
        /// </summary>
        IEnumerable<IFogUniqueRowId> GetDuplicatingIds(string datasetName, string duplicatingDataset);

        IEnumerable<IIdDuplicationOccurances> GetDuplications(string datasetName, string duplicatingDataset);

        /// <summary>
        /// Nested form keyed by source dataset, then duplicating dataset, then id, with a count as
        /// the value.
        /// </summary>
        IDictionary<string, IDictionary<string, IDictionary<string, int>>> ToOldCompatibleRepresentation();

        int GetDuplicatingIdsCount(string datasetName, string duplicatingDataset);
    }
}
