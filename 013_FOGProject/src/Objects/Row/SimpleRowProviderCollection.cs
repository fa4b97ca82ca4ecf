/*
 * Keeps row providers in the base collection and also indexes those with a non-negative OID in a
 * dictionary, so a provider arriving for a row already held can be matched to the existing one.
 * The base class calls TryGetExistingItem, RegisterNewRowAction and
 * RemoveCreatedRowProviderAction, and these keep the index in step with the list; Clear empties
 * both. The update, delete and post-update hooks do nothing here, and queries use a simple
 * strategy bound to the element.
 */
using FOG.Interfaces;
using System;
using System.Collections.Generic;

namespace FOG.Project.Objects.Row
{
    public class SimpleRowProviderCollection<T> : 
        FogRowProviderCollectionBase<T>
        where T : class, IFogObservableRowProvider
    {
        /// <summary>
        /// Maps a row OID to its provider. Rows with a negative OID are not entered by
        /// RegisterNewRowAction, so TryGetExistingItem finds no match for them.
        /// </summary>
        protected IDictionary<int, T> m_rowProviderByOid = 
            new Dictionary<int, T>();

        public SimpleRowProviderCollection(IFogElement element)
            : base(element)
        {
        }

        public override IQueryStrategyForRowProviders<T> CreateQueryStrategy()
        {
            return new SimpleQueryStrategyForRowProviders<T>(Element);
        }

        protected override T TryGetExistingItem(T item)
        {
            int oid = item.Row.OID;

            T result;
            // If a provider for OID 7 is already registered, that provider is returned in place of
            // the incoming one; null tells the caller there is no match.
            if (m_rowProviderByOid.TryGetValue(oid, out result))
            {
                return result;
            }
            return null;
        }

        protected override void RegisterNewRowAction(T rowProvider)
        {
            // Rows with a negative OID are left out of the index. A later provider with the same
            // OID overwrites the earlier entry instead of throwing.
            if (rowProvider.Row.OID >= 0)
            {
                m_rowProviderByOid[rowProvider.Row.OID] = rowProvider;
            }
        }

        protected override void RemoveCreatedRowProviderAction(T rowProvider)
        {
            if (rowProvider.Row.OID >= 0)
            {
                m_rowProviderByOid.Remove(rowProvider.Row.OID);
            }
        }

        public override void Clear()
        {
            base.Clear();
            m_rowProviderByOid.Clear();
        }

        public override ISerializableFogRowProviders<T> CollectRowsOfStatus(FogRowStatuses status)
        {
            IList<T> providers = new List<T>();
            var usedOids = new HashSet<int>();

            foreach (T provider in m_rowProviderList.OfStatus(status))
            {
                // Duplicates are dropped only for Modified: if two providers for OID 5 are both
                // modified, only the first in list order is collected. Every other status keeps
                // all matching providers.
                if (status == FogRowStatuses.Modified)
                {
                    if (usedOids.Contains(provider.Row.OID))
                    {
                        continue;
                    }
                    usedOids.Add(provider.Row.OID);
                }
                providers.Add(provider);
            }
            return new SerializableFogRowProviders<T>(CreateQueryStrategy(), providers);
        }

        protected override IFogRowProviderCollection<T> MakeNewCollection()
        {
            return new SimpleRowProviderCollection<T>(Element);
        }

        protected override void UpdateRowAction(ESRI.ArcGIS.Geodatabase.IRow row, T fogRow)
        {
        }

        protected override void DeleteRowAction(ESRI.ArcGIS.Geodatabase.IRow row)
        {
        }

        protected override void PostUpdateAction()
        {
        }

        public override void Dispose()
        {
            base.Dispose();
            // After Dispose the index is null, so the collection must not be used again.
            m_rowProviderByOid = null;
        }
    }
}
