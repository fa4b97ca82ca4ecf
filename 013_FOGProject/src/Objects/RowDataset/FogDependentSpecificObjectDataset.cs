/*
 * Holds rows that depend on a parent object through a secondary id field, and keeps EditableItems
 * as a separate working copy of one parent's rows. LoadForSingleParent fills Items with a filter
 * on that field and then copies the matching rows into EditableItems. Before saving,
 * ReconcileEditableItems writes EditableItems back over that parent's rows in Items. Parent
 * removal, rename and copy are handled on EditableItems when they concern the current editable
 * parent and on Items otherwise. While EditableItemsInitializingSession is open,
 * EditableItemsModified is suppressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.Objects.RowDataset
{
    /// <summary>
    /// Данные из этого класса привязываются к некоторому данному текущего класса, которые в некоторой степени и определяют содержимое Items и одновременно 
    /// ассоциируются с недавно измененными данными. Признаком этой ассоциации и привязки является Id этого предыдущего данного
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class FogDependentSpecificObjectDataset<T> : 
        FogSimpleRowProviderDataset<T>, 
        IFogDependentSpecificObjectDataset<T>
        where T : class, IFogObservableRowProvider
    {
        /// <summary>
        /// True while an initializing session is open; changes to EditableItems in that time raise
        /// no EditableItemsModified.
        /// </summary>
        private bool m_isEditableItemsReloading;

        protected FogDependentSpecificObjectDataset(IFogStructure structure) : base(structure)
        {
            OperationName = FOG.Common.Properties.Resources.UNDO_REDO_PARAMETERS_EDITING;
            // EditableItems is assigned only here, so this subscription stays in place for the
            // dataset's lifetime.
            EditableItems = new SimpleRowProviderCollection<T>(Element);
            EditableItems.CollectionModified += OnEditableCollectionChanged;
        }

        private void OnEditableCollectionChanged(object sender, CollectionModifiedEventArgs collectionModifiedEventArgs)
        {
            if (m_isEditableItemsReloading)
            {
                return;
            }
            OnEditableItemsModified(); 
        }

        /// <summary>
        /// The returned session must be disposed, for example with using, or change notifications
        /// stay switched off.
        /// </summary>
        public IDisposable BeginEditableItemsInitialize()
        {
            return new EditableItemsInitializingSession(this);
        }

        protected abstract string SecondaryIdInternalFieldName { get; }

        public IFogRowProviderCollection<T> EditableItems { get; }

        public event EventHandler EditableItemsModified;
        protected void OnEditableItemsModified()
        {
            EditableItemsModified?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Null means no parent is being edited; ReconcileEditableItems and AddToCurrentlyEditable
        /// depend on this.
        /// </summary>
        public string EditableParentId { get; protected set; }

        protected override void ClearItems()
        {
            base.ClearItems();
            EditableParentId = null;
            EditableItems.Clear();
        }

        public void LoadForSingleParent(string parentId)
        {
            LoadForSingleParent(parentId, null); 
        }

        /// <summary>
        /// Items must be loaded before InitializeEditableItemsForParent, which selects the parent's
        /// rows from them. The COM filter is released only after both steps.
        /// </summary>
        public void LoadForSingleParent(string parentId, string additionalQuery)
        {
            if (CurrentStructure == null)
            {
                return;
            }
             
            var filter = CreateFilterForSingleParentId(parentId, additionalQuery);

            LoadDataByFilter(filter); 

            InitializeEditableItemsForParent(parentId);

            CommonUtils.ReleaseComObject(filter);
        }

        /// <summary>
        /// Clones each of the parent's editable rows without its OID, wraps the clone in a new
        /// provider and points it at newParentId. The clones are collected before LoadData is
        /// called and only added to Items after it, not to EditableItems.
        /// </summary>
        public void OnParentItemCopied(string parentId, string newParentId)
        {
            LoadForSingleParent(parentId);

            var copies = new List<T>();
            foreach (var item in EditableItems)
            {
                var copyRow = item.Row.CloneWithoutOid();
                var copyRowProvider = CreateNewItem(copyRow);
                RenameParentId(copyRowProvider, newParentId);
                copies.Add(copyRowProvider);
            }

            LoadData();
            foreach (var copy in copies)
            {
                Items.Add(copy);
            }
        } 

        protected IQueryFilter CreateFilterForSingleParentId(string parentId, string additionalQuery)
        {
            // For parent id P and extra query Q, the clause is the field-equals clause for P
            // joined to Q with And; with no Q, only the id clause is used.
            var idSearchClause = FogQueryConstructor.FieldEquals(Element, SecondaryIdInternalFieldName, parentId);

            var fullWhereClause = string.IsNullOrEmpty(additionalQuery)
                ? idSearchClause
                : FogQueryConstructor.And(idSearchClause, additionalQuery);

            return GdbUtils.CreateQueryFilter(string.Empty, fullWhereClause);
        }

        public void InitializeEditableItemsForParent(string externalAreaId)
        {
            // Clearing happens before the session opens, so it raises EditableItemsModified; the
            // refill inside the session does not. A null id leaves EditableItems empty and
            // EditableParentId null.
            EditableItems.Clear();

            using (BeginEditableItemsInitialize())
            {
                if (externalAreaId == null)
                {
                    EditableParentId = null;
                    return;
                }

                EditableParentId = externalAreaId;

                foreach (var item in SelectItemsCorrespondingToParentId(externalAreaId))
                {
                    EditableItems.Add(item);
                }
            }
        }

        protected override bool CheckIfCollectionHasBeenUpdated()
        {
            // A save is needed when either Items or EditableItems reports changes.
            return base.CheckIfCollectionHasBeenUpdated() || EditableItems.CheckIfCollectionHasBeenUpdated(); 
        }

        protected override void OnSaving()
        {
            // Runs inside the edit operation before rows are applied, so edits made in
            // EditableItems reach Items before ApplyAllRows.
            ReconcileEditableItems();
        }

        protected override void OnSaved()
        {
        }

        protected abstract bool IsItemBelongToParent(T item);

        protected abstract IEnumerable<T> SelectItemsCorrespondingToParentId(string parentId);

        protected abstract void RenameParentId(T item, string newId);

        public void ReconcileEditableItems()
        {
            if (string.IsNullOrEmpty(EditableParentId))
            {
                return;
            }
            // Items matching IsItemBelongToParent are replaced by the EditableItems content,
            // including deleted items, so deletions made in the working copy carry over. This does
            // nothing when no parent is being edited.
            Items.ReplaceItems(IsItemBelongToParent, EditableItems.GetIncludingDeletedItems());
        }

        public void OnAllParentItemsRemoved()
        {
            EditableItems.Clear();
            EditableParentId = null;
            Items.RemoveAll();
        }

        public void OnParentItemRemoved(string id)
        {
            // For the editable parent, its rows are removed from EditableItems and the removal is
            // then reconciled into Items; rows of any other parent are removed from Items
            // directly.
            if (id == EditableParentId)
            {
                EditableItems.RemoveAll();
                ReconcileEditableItems();
                return;
            }
            RemoveItemsForParent(id);
        }

        private void RemoveItemsForParent(string id)
        {
            var itemsToRemove = SelectItemsCorrespondingToParentId(id).ToArray();
            Items.Remove(itemsToRemove);
        }

        public void OnParentItemRenamed(string oldId, string newId)
        {
            // For the editable parent, the working copy is renamed and EditableParentId follows
            // the new id; otherwise the parent's rows are renamed in Items.
            if (oldId == EditableParentId)
            {
                RenameEditableItemsParentId(EditableItems, newId);
                EditableParentId = newId;
                return;
            }
            RenameItemsParentId(oldId, newId);
        }

        private void RenameItemsParentId(string oldId, string newId)
        {
            // The selection is materialized first, so the set of items is fixed before their
            // parent ids change.
            var itemsToRename = SelectItemsCorrespondingToParentId(oldId).ToList();
            RenameEditableItemsParentId(itemsToRename, newId);
        }

        private void RenameEditableItemsParentId(IEnumerable<T> editableItems, string newId)
        {
            // Both collections raise no events while the parent ids are rewritten.
            using (Items.StartNoEventsBatchOperation())
            using (EditableItems.StartNoEventsBatchOperation())
            {
                foreach (var item in editableItems)
                {
                    RenameParentId(item, newId);
                }
            }
        }

        protected IEnumerable<T> SelectFromAllItems(Predicate<T> condition)
        {
            return Items.GetIncludingDeletedItems().Where(i => condition(i));
        }

        public void AddToCurrentlyEditable(T item)
        {
            // An item can only be attached while a parent is being edited; it takes that parent's
            // id before it is added.
            if (EditableParentId == null)
            {
                throw new InvalidOperationException("No editable data exist");
            }
                
            RenameParentId(item, EditableParentId);
            EditableItems.Add(item);
        }

        /// <summary>
        /// Sets the dataset's reloading flag on creation and clears it on Dispose; sessions are not
        /// counted, so nested sessions clear the flag when the first one is disposed.
        /// </summary>
        protected class EditableItemsInitializingSession : IDisposable
        {
            private readonly FogDependentSpecificObjectDataset<T> m_parent;

            public EditableItemsInitializingSession(FogDependentSpecificObjectDataset<T> parent)
            {
                m_parent = parent;
                m_parent.m_isEditableItemsReloading = true;
            }

            public void Dispose()
            {
                m_parent.m_isEditableItemsReloading = false;
            }
        }
    }
}
