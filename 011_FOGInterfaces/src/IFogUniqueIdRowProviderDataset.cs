/*
 * Adds deletion and loading by string ID to the row provider dataset contract. A generic variant
 * adds typed items, an existence check and copying an item under a new ID.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogUniqueIdRowProviderDataset : IFogRowProviderDataset
    {
        void DeleteItems(IEnumerable<string> ids);

        void DeleteSingleItem(string id);

        void LoadSingleItem(string id);

        void LoadByIds(IEnumerable<string> ids);

        /// <summary>
        /// The single-item counterpart of the workspace's LoadDataRemovingFailures: it returns one
        /// loading error object rather than a sequence.
        /// </summary>
        IFogRowProvidingDatasetLoadingError LoadSingleItemRemovingFailures(string id);
    }
    
    /// <summary>
    /// T must be an IFogObservableRowProvider, and the dataset also acts as an
    /// IObjectConstructorFactory for T.
    /// </summary>
    public interface IFogUniqueIdRowProviderDataset<T> : IFogUniqueIdRowProviderDataset, IObjectConstructorFactory<T> where T : IFogObservableRowProvider
    {
        bool Exists(string id);

        /// <legacySignature>
        /// IFOGRowIdProviderCollection IEVipUniqueIdRowProviderDataSet.Items
        /// </legacySignature>
        IFogRowUniqueIdProviderCollection<T> Items { get; }

        /// <legacySignature>
        /// IEVipUniqueIdRowProvider CopyObject(IEVipUniqueIdRowProvider p_Item, string p_sNewID)
        /// </legacySignature>
        T CopyAndInsertItem(T item, string newId);
    }
}
