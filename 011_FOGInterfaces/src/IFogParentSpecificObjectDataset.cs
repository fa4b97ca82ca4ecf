using System;

namespace FOG.Interfaces
{
    /// <summary>
    /// Dataset that other datasets depend on; it tells when its items are removed, renamed or
    /// copied so the dependent rows can follow.
    /// </summary>
    public interface IFogParentSpecificObjectDataset<T> : IFogUniqueIdRowProviderDataset<T>
        where T : IFogObservableRowProvider, IRenamable
    {
        event EventHandler<ItemDeleteEventArgs<T>> ItemRemoved;

        event EventHandler AllItemsRemoved;

        event EventHandler<ItemRenameEventArgs<T>> ItemRenamed;

        event EventHandler ItemCopied;
    }
}
