using System;

using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects
{
    /// <summary>
    /// Not exposed interface of a parent dataset whose removals and renames are passed on to the
    /// dependent datasets.
    /// </summary>
    /// <typeparam name="T">Type of the items.</typeparam>
    internal interface IHe7ParentSpecificObjectDataset<T> : IFogUniqueIdRowProviderDataset<T>
        where T : IFogObservableRowProvider
    {
        /// <summary>
        /// Raised with RowProviderItemDeleteEventArgs when one item is removed.
        /// </summary>
        event EventHandler ItemRemoved;

        /// <summary>
        /// Raised when all items are removed.
        /// </summary>
        event EventHandler AllItemsRemoved;

        /// <summary>
        /// Raised with RowProviderItemRenameEventArgs when an item gets a new ID.
        /// </summary>
        event EventHandler ItemRenamed;
    }
}
