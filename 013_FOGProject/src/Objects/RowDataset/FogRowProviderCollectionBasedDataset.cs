/*
 * Base for datasets whose rows live in a row provider collection held in AbstractItems. Each
 * loaded row becomes a provider added to that collection, and counting and clearing go straight to
 * it. SaveData writes all changes inside one workspace edit operation, calling the subclass hooks
 * before and after the rows are applied.
 */
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Objects.RowDataset
{
    public abstract class FogRowProviderCollectionBasedDataset<T> : FogRowProviderDataset, IObjectConstructorFactory<T>
        where T : IFogObservableRowProvider
    {
        protected abstract void OnSaving();

        protected abstract void OnSaved();

        protected abstract T CreateNewItem(IFogRow newItemFogRow);

        protected abstract void InitializeItemsForWholeClass();

        protected abstract void InitializeItemsForSubtype(string fieldName, object value);

        protected FogRowProviderCollectionBasedDataset(IFogStructure structure) : base(structure) 
        { }

        protected IFogRowProviderCollection<T> AbstractItems { get; set; }

        protected string OperationName { get; set; }

        protected virtual bool CheckIfCollectionHasBeenUpdated()
        {
            return AbstractItems.CheckIfCollectionHasBeenUpdated();
        }

        /// <summary>
        /// Returns false without starting an edit when nothing has changed. Otherwise the order is
        /// OnSaving, ApplyAllRows, OnSaved, stop editing, then the saved event. Any exception
        /// aborts the edit and is rethrown, so the saved event is raised only on success.
        /// </summary>
        public sealed override bool SaveData()
        {
            if (!CheckIfCollectionHasBeenUpdated())
            {
                return false;
            }

            var editingOperation = FogWorkspaceEditingOperation.Create(Element.Workspace);
            editingOperation.StartEditing();
            try
            {
                OnSaving();

                AbstractItems.ApplyAllRows();

                OnSaved();

                // OperationName is used as a format string whose first placeholder gets the
                // element's display name, or its internal name when the display name is null.
                editingOperation.StopEditing(
                    string.Format(OperationName, Element.DisplayName ?? Element.InternalName));

                OnSavedEvent();
                return true;
            }
            catch
            {
                editingOperation.AbortEditing();
                throw;
            }
        }

        protected sealed override int Count => AbstractItems.Count;

        protected override void ClearItems()
        {
            AbstractItems.Clear();
        }

        protected sealed override void AddItemForRow(IFogRow row)
        {
            var rowProvider = CreateItemForExistingRow(row);
            AbstractItems.Add(rowProvider);
        }

        /// <summary>
        /// Returns the binding from AddRemovingIfFailed, which pairs a provider with its loading
        /// exception when it failed.
        /// </summary>
        protected override IFogRowProviderLoadingExceptionBinding AddItemForRowRemovingFailures(IFogRow row)
        {
            var rowProvider = CreateItemForExistingRow(row);
            return AbstractItems.AddRemovingIfFailed(rowProvider);
        }

        /// <summary>
        /// Hook for loaded rows; by default it builds the item the same way as for a new row.
        /// </summary>
        protected virtual T CreateItemForExistingRow(IFogRow row)
        {
            return CreateNewItem(row);
        }

        /// <summary>
        /// Builds an item on a new row filled with the element's defaults; the item is not added to
        /// the collection.
        /// </summary>
        public virtual T CreateNewItem()
        {
            var row = Element.CreateNewRowInitializedWithDefaults();
            return CreateNewItem(row);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && AbstractItems != null)
            {
                // Items are cleared only on explicit disposal, but AbstractItems is set to null in
                // both cases.
                ClearItems();
            }
            AbstractItems = null;
            base.Dispose(disposing);
        }
    }
}
