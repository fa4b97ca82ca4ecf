/*
 * Keeps row providers indexed by a composite unique id derived through an id provider, on top of
 * the list handling of SimpleRowProviderCollection. Registration, removal and clearing keep the id
 * dictionary in step with the base collection. When a provider reports a change to an id field,
 * the dictionary is re-keyed and ItemRenamed is raised. During a save, id changes and deletions
 * found in geodatabase rows are queued in a ForeignReferencesUpdater, which PostUpdateAction
 * flushes and then replaces.
 */
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Structure;
using System;
using System.Collections.Generic;

namespace FOG.Project.Objects.Row
{
    public class FogComplexUniqueIdRowProviderCollection<TRowId, TRow> : SimpleRowProviderCollection<TRow>
        where TRowId : IFogUniqueRowId
        where TRow : class, IFogObservableRowProvider
    {
        /// <summary>
        /// Maps each registered provider's current id to the provider; ids are unique, because
        /// Dictionary.Add rejects a repeated key.
        /// </summary>
        protected IDictionary<TRowId, TRow> m_rowProviderById = new Dictionary<TRowId, TRow>();
        /// <summary>
        /// Collects old-to-new id pairs and deleted ids during one update pass; it is recreated
        /// after every flush.
        /// </summary>
        private ForeignReferencesUpdater<TRowId> m_foreignReferencesUpdater;
        
        public FogComplexUniqueIdRowProviderCollection(IFogElement element,
                IFogElementUniqueRowIdProvider<TRowId> rowIdProvider) : base(element)
        {
            if (rowIdProvider == null)
                throw new ArgumentNullException("rowIdProvider");

            m_foreignReferencesUpdater = new ForeignReferencesUpdater<TRowId>(Element);

            RowIdProvider = rowIdProvider;
        }

        private IFogElementUniqueRowIdProvider<TRowId> RowIdProvider
        {
            get;
            set;
        }

        /// <summary>
        /// The base registers the provider first; if the id is a duplicate, the base registration
        /// is rolled back and NotUniqueIdException wraps the original error.
        /// </summary>
        protected override void RegisterNewRowAction(TRow rowProvider)
        {
            base.RegisterNewRowAction(rowProvider);
            TRowId id = GetId(rowProvider);

            try
            {
                m_rowProviderById.Add(id, rowProvider);
            }
            catch (Exception e)
            {
                // This calls the base version on purpose, because the override would also remove
                // the dictionary entry of the existing provider that holds the same id.
                base.RemoveCreatedRowProviderAction(rowProvider);
                throw new NotUniqueIdException(
                    string.Format(
                        Resources.NOT_UNIQUE_ITEM_IS_FOUND_TEMPLATE, id, Element.DBName), e);
            }
        }

        /// <summary>
        /// The id is recomputed from the provider's current row, so it must still match the key it
        /// was registered under.
        /// </summary>
        protected override void RemoveCreatedRowProviderAction(TRow rowProvider)
        {
            base.RemoveCreatedRowProviderAction(rowProvider);
            TRowId attributeIndex = GetId(rowProvider);
            m_rowProviderById.Remove(attributeIndex);
        }

        /// <summary>
        /// The stored geodatabase row carries the old id and the provider carries the edited one.
        /// Any difference is queued so that foreign references can follow the rename.
        /// </summary>
        protected override void UpdateRowAction(ESRI.ArcGIS.Geodatabase.IRow row, TRow fogRow)
        {
            base.UpdateRowAction(row, fogRow);

            TRowId on = GetId(row);
            TRowId nn = GetId(fogRow);

            if (!on.IsEqual(nn))
            {
                m_foreignReferencesUpdater.AddNewValue(on, nn);
            }
        }

        /// <summary>
        /// A deleted row's id is queued so that references to it can be handled in
        /// PostUpdateAction.
        /// </summary>
        protected override void DeleteRowAction(ESRI.ArcGIS.Geodatabase.IRow row)
        {
            base.DeleteRowAction(row);

            TRowId value = GetId(row);
            m_foreignReferencesUpdater.AddDeletedValue(value);
        }

        /// <summary>
        /// The updater is replaced after flushing, so queued changes are applied only once and the
        /// next pass starts empty.
        /// </summary>
        protected override void PostUpdateAction()
        {
            base.PostUpdateAction();
            m_foreignReferencesUpdater.UpdateReferences();
            m_foreignReferencesUpdater = new ForeignReferencesUpdater<TRowId>(Element);
        }

        public event EventHandler ItemRenamed;

        protected void OnItemRenamed(TRow rowProvider, TRowId oldId)
        {
            EventHandler handler = ItemRenamed;
            if (handler != null)
            {
                handler(this, new RowProviderItemRenameEventArgs<TRowId, TRow>
                {
                    Item = rowProvider,
                    OldId = oldId
                });
            }
        }

        /// <summary>
        /// Only changes to id fields re-key the dictionary. The old id is rebuilt from the previous
        /// field value, because the row already holds the new one.
        /// </summary>
        protected override void OnRowValueChanged(TRow sender, string propertyName, object previousValue)
        {
            base.OnRowValueChanged(sender, propertyName, previousValue);

            if (IsNotIdChanged(propertyName))
                return;

            var oldId = GetOldRowId(sender, propertyName, previousValue);
            var newId = GetRowId(sender);
            OnRename(oldId, newId);
        }

        public IEnumerable<IDistinguishable> AsDistinguishable()
        {
            return m_rowProviderList.AsDistinguishable();
        }

        private TRowId GetId(ESRI.ArcGIS.Geodatabase.IRow row)
        {
            return RowIdProvider.CreateRowId(row);
        }

        private TRowId GetId(TRow rowProvider)
        {
            return GetRowId(rowProvider);
        }

        public override void Clear()
        {
            base.Clear();
            m_rowProviderById.Clear();
        }

        protected override IFogRowProviderCollection<TRow> MakeNewCollection()
        {
            return new FogComplexUniqueIdRowProviderCollection<TRowId, TRow>(Element, RowIdProvider);
        }

        /// <summary>
        /// TRow is a reference type, so a missing id yields null.
        /// </summary>
        public TRow GetById(TRowId id)
        {
            TRow rowProvider;
            m_rowProviderById.TryGetValue(id, out rowProvider);
            return rowProvider;
        }

        public bool ContainsId(TRowId id)
        {
            return m_rowProviderById.ContainsKey(id);
        }

        /// <summary>
        /// This method only writes the id through the provider. The dictionary is re-keyed in
        /// OnRename, which is reached from OnRowValueChanged. If oldName is not registered, the
        /// indexer throws KeyNotFoundException.
        /// </summary>
        public void Rename(TRowId oldName, TRowId newName)
        {
            RowIdProvider.ApplyId(m_rowProviderById[oldName].Row, newName);
        }

        /// <summary>
        /// If the new id is already taken, this throws without changing the dictionary. Otherwise
        /// the provider is moved to the new key and ItemRenamed reports the old id.
        /// </summary>
        private void OnRename(TRowId oldName, TRowId newName)
        {
            if (oldName.Equals(newName))
                return;

            if (m_rowProviderById.ContainsKey(newName))
                throw new ArgumentException();

            TRow provider = m_rowProviderById[oldName];
            m_rowProviderById.Remove(oldName);
            m_rowProviderById.Add(newName, provider);
            OnItemRenamed(provider, oldName);
        }
        
        private TRowId GetRowId(TRow rowProvider)
        {
            return RowIdProvider.CreateRowId(rowProvider.Row);
        }

        private TRowId GetOldRowId(TRow rowProvider, string internalFieldName, object previousValue)
        {
            return RowIdProvider.CreateOldRowId(rowProvider.Row, internalFieldName, previousValue);
        }

        private bool IsNotIdChanged(string internalFieldName)
        {
            return RowIdProvider.IsNotIdChanged(internalFieldName);
        }

        public override void Dispose()
        {
            base.Dispose();
            m_rowProviderById = null;
        }
    }
}
