/*
 * Dataset of dependent items that keeps a separate editable item set tied to EditableParentId. It
 * offers a disposable initialization scope, a modification event and a reconcile step. The generic
 * form exposes both item collections and loads the items for one parent, optionally narrowed by an
 * extra query string.
 */
using System;

namespace FOG.Interfaces
{
    public interface IFogDependentSpecificObjectDataset : IFogRowProviderDataset, IDisposable
    {
        IDisposable BeginEditableItemsInitialize();
        event EventHandler EditableItemsModified;
        string EditableParentId { get; }
        void ReconcileEditableItems();
    }

    public interface IFogDependentSpecificObjectDataset<T> : IFogDependentSpecificObjectDataset, IFogDependentOnDatasetChanges
        where T : IFogObservableRowProvider
    {
        IFogRowProviderCollection<T> EditableItems { get; }
        IFogRowProviderCollection<T> Items { get; }

        /// <summary>
        /// Loads objects related to a single parent object.
        /// </summary>
        void LoadForSingleParent(string parentId);
        void LoadForSingleParent( string parentId, string additionalQuery );
    }
}
