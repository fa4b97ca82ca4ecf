using System;
using System.Collections.Generic;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project
{
    /// <summary>
    /// Collection that use strings as identifiers. It is used to guarantee uniqueness of identifiers. Additionally it provides fast search by id
    /// </summary>
    /// <typeparam name="T">Row provider type</typeparam>
    public class FogUniqueIdRowProviderCollection<T> : SimpleRowProviderCollection<T>, IFogRowUniqueIdProviderCollection<T> where T:IFogRowProvider
    {
        /// <summary>
        /// Camouflaged by private fields: will be nulled after disposing and nullcheck can be performed
        /// </summary>
        protected IDictionary<string, T> m_rowProviderByStringId = new Dictionary<string, T>();
        /// <summary>
        /// Collects renames and deletions until PostUpdateAction pushes them to foreign references,
        /// then is replaced by a fresh one.
        /// </summary>
        private ForeignReferencesUpdater<string> m_foreignReferencesUpdater = null; //instance is created in constructor and in PostUpdateAction()


        //-----------------------------------
        //----------- Constructor -----------
        //-----------------------------------

        public FogUniqueIdRowProviderCollection(IFogElement element)
            : base(element)
        {
            // Created here so that update and delete actions before the first PostUpdateAction
            // have somewhere to record.
            m_foreignReferencesUpdater = new ForeignReferencesUpdater<string>(Element);
        }

        

        //--------------------------------------
        //-- Internal overridable methods [6] --
        //--------------------------------------

        protected override void RegisterNewRowAction(T rowProvider)
        {
            base.RegisterNewRowAction(rowProvider);
            // Dictionary.Add throws on a duplicate id, so a new row whose id is already present is
            // rejected here.
            m_rowProviderByStringId.Add(GetId(rowProvider), rowProvider);
        }

        protected override void RemoveCreatedRowProviderAction(T rowProvider)
        {
            base.RemoveCreatedRowProviderAction(rowProvider);
            m_rowProviderByStringId.Remove(GetId(rowProvider));
        }

        protected override void UpdateRowAction(IRow row, T fogRow)
        {
            base.UpdateRowAction(row, fogRow);
            // Reads the id still stored in the database row and compares it with the provider's
            // current id to detect a rename that foreign references must follow.
            var oldValue = GdbUtils.GetRowValue((IRowBuffer)row, Element.Fields.FindESRIIndex(m_idFieldName)).ToString();
            var newValue = GetId(fogRow);
            if (oldValue != newValue)
                m_foreignReferencesUpdater.AddNewValue(oldValue, newValue);
        }
        protected override void DeleteRowAction(IRow row)
        {
            base.DeleteRowAction(row);
            var value = GdbUtils.GetRowValue((IRowBuffer)row, Element.Fields.FindESRIIndex(m_idFieldName)).ToString();
            // The deleted id is recorded so references to it can be handled when PostUpdateAction
            // runs.
            m_foreignReferencesUpdater.AddDeletedValue(value);
        }

        protected override void PostUpdateAction()
        {
            base.PostUpdateAction();

            // References are updated first and the updater is then replaced, so recorded changes
            // are applied only once.
            m_foreignReferencesUpdater.UpdateReferences();
            m_foreignReferencesUpdater = new ForeignReferencesUpdater<string>(Element);
        }

        protected override void OnRowValueChanged(IFogRow sender, int valueIndex, object previousValue)
        {
            base.OnRowValueChanged(sender, valueIndex, previousValue);

            // Only changes to the id field affect the lookup by id.
            if (valueIndex != m_idFieldIndex)
                return;

            // The sender's ID is taken as the new key and the previous value as the old key.
            OnRename(previousValue.ToString(), ((IDistinguishable)sender).ID);
        }



        //------------------------------------
        //----------- Other methods ----------
        //------------------------------------

        /// <summary>
        /// Clears self content
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            m_rowProviderByStringId.Clear();
        }

        /// <summary>
        /// Finds and returns instance by Id. If it is missing returns null
        /// </summary>
        public T GetById(string id)
        {
            T ret;
            m_rowProviderByStringId.TryGetValue(id, out ret);
            return ret;
        }

        /// <summary>
        /// Checks if collection contains specific identifier
        /// </summary>
        public bool ContainsId(string id)
        {
            return m_rowProviderByStringId.ContainsKey(id);
        }


        //-----------------------------
        //-- Code related to renames --
        //-----------------------------

        /// <summary>
        /// Renames row provider
        /// </summary>
        /// <param name="oldName">Previous name</param>
        /// <param name="newName">New name</param>
        public void Rename(string oldName, string newName)
        {
            // An id already used by another provider is refused before the row value is touched.
            if (oldName != newName && m_rowProviderByStringId.ContainsKey(newName))
                throw new ArgumentException();
            // Throws KeyNotFoundException if oldName is absent. The dictionary key changes only
            // through the value-changed notification that leads to OnRename.
            m_rowProviderByStringId[oldName].Row[m_idFieldIndex] = newName;
        }

        private void OnRename(string oldName, string newName)
        {
            if (oldName == newName)
                return;

            // Refuses a rename onto an existing id, which keeps keys unique; the row value has
            // already changed by this point.
            if (m_rowProviderByStringId.ContainsKey(newName))
                throw new ArgumentException();

            var item = m_rowProviderByStringId[oldName];

            // The entry is removed and added again because a dictionary key cannot be changed in
            // place.
            m_rowProviderByStringId.Remove(oldName);
            m_rowProviderByStringId.Add(newName, item);

            OnItemRenamed(item, oldName);
        }

        /// <summary>
        /// Raised after item rename
        /// </summary>
        public event EventHandler ItemRenamed;
        /// <summary>
        /// Raises <see cref="ItemRenamed"/> event
        /// </summary>
        /// <param name="rowProvider">Renamed row provider</param>
        /// <param name="oldId">Previous row provider identifier</param>
        protected void OnItemRenamed(T rowProvider, string oldId)
        {
            if (ItemRenamed != null)
                ItemRenamed(this, new RowProviderItemRenameEventArgs<T> { Item = rowProvider, OldId = oldId });
        }


        public IEnumerable<IDistinguishable> AsDistinguishable()
        {
            // Yields null for rows that do not implement IDistinguishable.
            foreach (var item in m_rowProviderList)
                yield return item.Row as IDistinguishable;
        }


        /// <summary>
        /// Obtains ID for specific row provider
        /// </summary>
        protected string GetId(T rowProvider)
        { return rowProvider.Row.GetValue(m_idFieldIndex).ToString(); }



        /// <summary>
        /// Creates non-running collection
        /// </summary>
        /// <returns>New collection</returns>
        protected override IFogRowProviderCollection<T> MakeNewCollection()
        {
            // Plain collection for the same element; no state is copied.
            return new FogUniqueIdRowProviderCollection<T>(Element);
        }

        /// <summary>
        /// Disposes unmanaged resources, connection events
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            // Nulled so that later use shows up as a null reference after disposal.
            m_rowProviderByStringId = null;

        }
    }
}
