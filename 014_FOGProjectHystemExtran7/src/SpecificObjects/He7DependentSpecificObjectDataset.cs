/*
 * Holds rows that belong to parent items and keeps an editable list for one parent at a time.
 * LoadForSingleParent loads that parent's rows through a filter and fills EditableItems from them.
 * Before saving, ReconcileEditableItems replaces the parent's rows in Items with the editable
 * list. Parent removals and renames come in through the OnParent methods. These act on
 * EditableItems when the parent is the edited one, and on Items otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using FOG.Project.HystemExtran7.SpecificObjects.Parameters;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.Objects.RowDataset;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;

namespace FOG.Project.HystemExtran7.SpecificObjects
{
    public abstract class He7DependentSpecificObjectDataset<T> :
        FogSimpleRowProviderDataset<T>,
        IHe7DependentSpecificObjectDataset<T> 
        where T : IFogRowProvider
    {
        /// <summary>
        /// Subclasses supply the parent-specific parts: the query filter for one parent, the test
        /// that marks rows of the edited parent, the selection of a parent's rows among the loaded
        /// ones, and the way a row is moved to another parent id.
        /// </summary>
        protected abstract IQueryFilter CreateFilterForSingleParentId(string parentId);

        protected abstract bool IsItemBelongToParent(T item);

        protected abstract IEnumerable<T> SelectItemsCorrespondingToParentId(string parentId);

        protected abstract void RenameParentId(T item, string newId);

        protected He7DependentSpecificObjectDataset(IFogStructure structure) : base(structure)
        {
            OperationName = Properties.Resources.UNDO_REDO_PARAMETERS_EDITING;
            EditableItems = new SimpleRowProviderCollection<T>(Element);
            // Every change to the editable list raises EditableItemsModified, so listeners see
            // additions and removals as they happen.
            EditableItems.DataSource.ListChanged += OnEditableItemsListChanged;
        }

        private void OnEditableItemsListChanged(object sender, ListChangedEventArgs e)
        {
            OnEditableItemsModified();
        }

        private bool m_isEditableItemsInitialization;

        public IDisposable BeginEditableItemsInitialize()
        {
            return new EditableItemsInitializingSession(this);
        }

        /// <summary>
        /// Disposing the session raises EditableItemsModified once more, so a using block that
        /// refills the list ends with a final notification.
        /// </summary>
        protected class EditableItemsInitializingSession : IDisposable
        {
            private readonly He7DependentSpecificObjectDataset<T> m_parent;

            public EditableItemsInitializingSession(He7DependentSpecificObjectDataset<T> parent)
            {
                m_parent = parent;
                m_parent.m_isEditableItemsInitialization = true;
            }

            public void Dispose()
            {
                m_parent.m_isEditableItemsInitialization = false;
                m_parent.OnEditableItemsModified();
            }
        }

        public IFogRowProviderCollection<T> EditableItems { get; private set; }

        public event EventHandler EditableItemsModified;

        protected void OnEditableItemsModified()
        {
            EventHandler handler = EditableItemsModified;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public string EditableParentId { get; protected set; }

        protected override void ClearItems()
        {
            base.ClearItems();
            EditableParentId = null;
            EditableItems.Clear();
        }

        public void LoadForSingleParent(string parentId)
        {
            // Without a structure nothing is loaded, and EditableItems keeps its previous
            // contents.
            if (CurrentStructure == null)
            {
                return;
            }
            IQueryFilter filter = CreateFilterForSingleParentId(parentId);

            // Only this parent's rows are loaded, then EditableItems is rebuilt from them; the COM
            // filter is released afterwards.
            LoadDataByFilter(filter);
            InitializeEditableItemsForParent(parentId);

            CommonUtils.ReleaseComObject(filter);
        }

        public void InitializeEditableItemsForParent(string externalAreaId)
        {
            using (BeginEditableItemsInitialize())
            {
                EditableItems.Clear();
                // A null id leaves EditableItems empty with no parent editable, so a later save
                // skips reconciling.
                if (externalAreaId == null)
                {
                    EditableParentId = null;
                    return;
                }

                EditableParentId = externalAreaId;
                foreach (T item in SelectItemsCorrespondingToParentId(externalAreaId))
                {
                    EditableItems.Add(item);
                }
            }
        }

        protected override bool CheckIfCollectionHasBeenUpdated()
        {
            return base.CheckIfCollectionHasBeenUpdated() || EditableItems.CheckIfCollectionHasBeenUpdated();
        }

        /// <summary>
        /// The edited parent's rows in Items are replaced by EditableItems before saving, so the
        /// save writes the edits.
        /// </summary>
        protected override void OnSaving()
        {
            ReconcileEditableItems();
        }

        protected override void OnSaved()
        {
        }

        public void ReconcileEditableItems()
        {
            // With no editable parent (null or empty id) there is nothing to merge, and Items
            // stays as loaded.
            if (string.IsNullOrEmpty(EditableParentId))
            {
                return;
            }
            Items.ReplaceItems(IsItemBelongToParent, EditableItems);
        }

        public void OnAllParentItemsRemoved()
        {
            EditableItems.Clear();
            EditableParentId = null;
            Items.RemoveAll();
        }

        public void OnParentItemRemoved(string id)
        {
            // For the edited parent, emptying EditableItems and reconciling also removes its rows
            // from Items. For any other parent, its rows are removed from Items directly.
            if (id == EditableParentId)
            {
                EditableItems.RemoveAll();
                ReconcileEditableItems();
            }
            else
            {
                RemoveItemsForParent(id);
            }
        }

        private void RemoveItemsForParent(string id)
        {
            // The selection is copied to a list first because Items changes during the loop.
            List<T> items = SelectItemsCorrespondingToParentId(id).ToList();
            foreach (T item in items)
            {
                Items.Remove(item);
            }
        }

        public void OnParentItemRenamed(string oldId, string newId)
        {
            // The edited parent's rows are renamed inside EditableItems, and EditableParentId
            // follows the new id so it keeps naming that parent.
            if (oldId == EditableParentId)
            {
                RenameEditableItemsParentId(newId);
                EditableParentId = newId;
            }
            else
            {
                RenameItemsParentId(oldId, newId);
            }
        }

        private void RenameEditableItemsParentId(string newId)
        {
            foreach (T item in EditableItems)
            {
                RenameParentId(item, newId);
            }
        }

        private void RenameItemsParentId(string oldId, string newId)
        {
            List<T> items = SelectItemsCorrespondingToParentId(oldId).ToList();
            foreach (T item in items)
            {
                RenameParentId(item, newId);
            }
        }

        public void AddToCurrentlyEditable(T item)
        {
            // Adding needs an edited parent. The item is moved to that parent's id before it joins
            // EditableItems.
            if (EditableParentId == null)
            {
                throw new InvalidOperationException("No editable data exist");
            }
            RenameParentId(item, EditableParentId);
            EditableItems.Add(item);
        }
    }
}
