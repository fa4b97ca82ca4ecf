/*
 * Keeps the row providers of one element in a FogRowProviderList and turns that list's change
 * notifications and each provider's own change events into ItemRemoved, ItemChanged,
 * AllItemsRemoved and CollectionModified. Add and Insert first ask the subclass for an existing
 * match; a match is restored with the new parameters, otherwise the provider is added and the
 * ListChanged handler subscribes to it and runs the subclass registration hook. ApplyAllRows
 * writes the pending invalid, deleted, modified and created rows to the element's ESRI table, in
 * that order, and then resets their state. Batch scopes hold back CollectionModified and raise it
 * once when disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem.Containers;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;
using FOG.Project.Structure;

namespace FOG.Project.Objects.Row
{
	public abstract class FogRowProviderCollectionBase<T> : IFogRowProviderCollection<T>
		where T : class, IFogObservableRowProvider
	{
		/// <summary>
		/// The list of the row providers
		/// </summary>
		protected FogRowProviderList<T> m_rowProviderList = new FogRowProviderList<T>();

		/// <param name="element">Element, to the structure of which the row provider corresponds</param>
		protected FogRowProviderCollectionBase(IFogElement element)
		{
            // Element has to be assigned first, because the IdFieldFogName setter reads
            // Element.Fields to look up the ESRI index.
            Element = element;
            IdFieldFogName = Element.Fields.FaceIDFieldName;
		    m_rowProviderList.ListChanged += OnItemsListChanged;
		}

	    /// <summary>
	    /// Routes list notifications by change type; any type other than added, deleted or changed
	    /// is ignored.
	    /// </summary>
	    private void OnItemsListChanged(object sender, FogRowProviderListChangeArgs<T> e)
        {
	        if (e.ChangedType == ListChangedType.ItemDeleted)
	        {
	            // Unsubscribing and the subclass cleanup run even for internal updates; only
	            // removals from outside raise ItemRemoved.
	            UnsubscribeFromChangedEvent(e.Item);
	            RemoveCreatedRowProviderAction(e.Item);
	            if (!e.IsInternalUpdate)
	            {
	                OnItemRemoved(e.Item);
	            }
	            return;

	        }
	        if (e.ChangedType == ListChangedType.ItemAdded)
	        {
	            // The provider's events are hooked before RegisterNewRowAction runs, then
	            // CollectionModified is raised unless a batch or internal update holds it back.
	            SubscribeToChangedEvent(e.Item);
	            RegisterNewRowAction(e.Item);
                OnItemAdded();
                return;
	        }
	        // Internal item changes are not reported as ItemChanged.
	        if (e.ChangedType == ListChangedType.ItemChanged && !e.IsInternalUpdate)
	        {
	            OnItemChanged(e.Item);
	            return;
	        }
	    }

	    protected void SubscribeToChangedEvent(T rowProvider)
	    {
	        rowProvider.RowValueChanged += RowProviderOnRowValueChanged;
	        rowProvider.RowExternallyChanged += RowProviderOnRowExternallyChanged;
	    }

	    private void RowProviderOnRowExternallyChanged(object sender, EventArgs eventArgs)
	    {
	        // The sender is the provider itself and is relayed as a change of that item.
	        var rowProvider = (T) sender;
            OnItemChanged(rowProvider);
	    }

	    private void RowProviderOnRowValueChanged(object sender, ItemPropertyChangedEventArgs<IFogObservableRowProvider> e)
	    {
	        // The subclass hook sees the property name and the previous value before ItemChanged
	        // and CollectionModified are raised.
	        var rowProvider = (T)e.Item;
	        OnRowValueChanged(rowProvider, e.PropertyName, e.PreviousValue);
	        OnItemChanged(rowProvider);
	    }

	    protected void UnsubscribeFromChangedEvent(T rowProvider)
	    {
	        rowProvider.RowValueChanged -= RowProviderOnRowValueChanged;
            rowProvider.RowExternallyChanged -= RowProviderOnRowExternallyChanged;
	    }

	    /// <summary>
	    /// No-op by default; subclasses override it to react to single field changes.
	    /// </summary>
	    protected virtual void OnRowValueChanged(T sender, string propertyName, object previousValue) { }

	    #region Registration
	    protected void UpdateExistingRowByNew(T existingRowProvider, T newRowProvider)
		{
			// Used when TryGetExistingItem found a match, so the existing entry is reused instead
			// of adding a second one.
			m_rowProviderList.RestoreDeletedRowWithNewParameters(existingRowProvider,newRowProvider);
		}

		private void RegisterNewRow(T rowProvider)
		{
			try
			{
				m_rowProviderList.Add(rowProvider);

			}
			catch
			{
				// A failed add may leave the provider half registered, so it is cleared without
				// events and the exception is rethrown; AddRemovingIfFailed depends on that
				// rethrow.
				m_rowProviderList.WithoutEvents.ClearNotFullyAddedItems(new[] { rowProvider });
				throw;
			}
		}

		private void RegisterNewRow(T rowProvider, int insertPosition)
		{
			try
			{
				m_rowProviderList.Insert(insertPosition, rowProvider);
			}
			catch
			{
				m_rowProviderList.WithoutEvents.ClearNotFullyAddedItems(new[] { rowProvider });
				throw;
			}
		}
		#endregion
        #region IFogRowProviderCollection<T> Members

	    /// <summary>
	    /// Copies active items first, then invalid ones through AddRemovingIfFailed (failures end
	    /// up invalid in the clone and their bindings are dropped), then deleted ones. The clone
	    /// holds the same provider instances, so their row statuses carry over.
	    /// </summary>
	    public IFogRowProviderCollection<T> Clone(bool shallowClone)
	    {
	        var clone = MakeNewCollection();

	        foreach (var item in m_rowProviderList)
	        {
	            clone.Add(item);
	        }

	        foreach (var item in m_rowProviderList.OfStatus(FogRowStatuses.Invalid))
	        {
	            clone.AddRemovingIfFailed(item);
	        }

	        foreach (var item in m_rowProviderList.OfStatus(FogRowStatuses.Deleted))
	        {
                clone.Add(item);
	        }

	        return clone;
	    }

	    public IFogElement Element { get; protected set; }

		public void Add(params T[] rows)
		{
		    // The batch scope raises CollectionModified once for all rows; it is disposed even if
		    // one row throws, and the remaining rows are then skipped.
		    using (StartBatchOperation())
		    {
		        foreach (var rowProvider in rows)
                {
                    var existingItem = TryGetExistingItem(rowProvider);

                    if (existingItem != null)
                    {
                        UpdateExistingRowByNew(existingItem, rowProvider);
                    }
                    else
                    {
                        RegisterNewRow(rowProvider);
                    }
                }
		    }
		}

		public void AddAsRemoved(T row)
		{
			// The status is set before Add, so the provider already counts as Deleted when the
			// list receives it.
			row.Row.RowStatus = FogRowStatuses.Deleted;
			Add(row);
		}

		/// <summary>
		/// Returns null on success; on failure the provider goes into the invalid set and the
		/// exception comes back paired with the provider instead of being thrown.
		/// </summary>
		public IFogRowProviderLoadingExceptionBinding AddRemovingIfFailed(T rowProvider)
		{
			try
			{
				Add(rowProvider);
			}
			catch (Exception exception)
			{
				AddAsInvalid(rowProvider);
				return new FogRowProviderLoadingExceptionBinding
						   {
							   LoadingException = exception,
							   Provider = rowProvider
						   };
			}
			return null;

		}

		private void AddAsInvalid(T rowProvider)
		{
			m_rowProviderList.AddAsInvalid(rowProvider);
		}

		/// <summary>
		/// Inserts specified rowProvider to the given position in the collection
		/// </summary>
		/// <param name="position">Position to insert at</param>
		/// <param name="rowProvider">RowProvider to insert at</param>
		public void Insert(int position, T rowProvider)
		{
		    // Same matching as Add but with no batch scope; when a match exists, the position is
		    // ignored.
		    var existingItem = TryGetExistingItem(rowProvider);
		    if (existingItem != null)
		    {
                UpdateExistingRowByNew(existingItem, rowProvider);
		    }
		    else
		    {
                RegisterNewRow(rowProvider, position);
		    }
		}

		/// <summary>
		/// Removes specified rows from the collection
		/// </summary>
		/// <param name="items">The rows for removing</param>
		public void Remove(params T[] items)
		{
			m_rowProviderList.Remove(items);
		}

		private void RemoveFromInvalid(T rowProvider)
		{
			m_rowProviderList.RemoveFromInvalid(rowProvider);
		}

		private void RemoveFromDeleted(T rowProvider)
		{
			m_rowProviderList.RemoveFromRemoved(rowProvider);
		}

		public void RemoveAll()
		{
			// The flag keeps OnItemRemoved and OnCollectionModified quiet for each removed item;
			// finally resets it even if removal throws, and then one AllItemsRemoved plus
			// CollectionModified is raised.
			m_isInternalUpdate = true;
			try
			{
				m_rowProviderList.RemoveAll();
			}
			finally
			{
				m_isInternalUpdate = false;
			}
			OnAllItemsRemoved();
		}

		public T this[int index]
		{
			get
			{
				return m_rowProviderList[index];
			}
		}

		public virtual void Clear()
		{
            // Each provider is unsubscribed before the list is emptied, so cleared providers no
            // longer raise events into this collection.
            foreach (var item in m_rowProviderList)
            {
                UnsubscribeFromChangedEvent(item);
            }
		    m_rowProviderList.Clear();
		}

		public void ReplaceItems(Predicate<T> selector, IEnumerable<T> replacementItems)
		{
            // Goes through the list's WithoutEvents view and does no TryGetExistingItem matching,
            // unlike Add.
            m_rowProviderList.WithoutEvents.ReplaceItems(selector, replacementItems);
		}

		public int Count
		{
			get
			{
				return m_rowProviderList.Count;
			}
		}

		public string IdFieldFogName
		{
			get
			{
				return m_idFieldName;
			}
			set
			{
				m_idFieldName = value;
                // A null or empty name keeps the previously cached index; m_idFieldIndex stays 0
                // if no name was ever set.
                if (!string.IsNullOrEmpty(m_idFieldName))
				{
					m_idFieldIndex = Element.Fields.FindESRIIndex(m_idFieldName);
				}
			}
		}
        #endregion

		public void ApplyAllRows()
		{
		    try
		    {
		        // Invalid rows are deleted first, then deleted, modified and created rows. Each
		        // status set is collected just before its own step. A failure wraps into
		        // FogApplyRowsException naming Element.DBName, and the steps already written are
		        // not undone here.
		        DeleteInvalidRows(CollectRowsOfStatus(FogRowStatuses.Invalid));
		        DeleteRows(CollectRowsOfStatus(FogRowStatuses.Deleted));
		        UpdateRows(CollectRowsOfStatus(FogRowStatuses.Modified));
		        InsertRows(CollectRowsOfStatus(FogRowStatuses.Created));
		    }
		    catch (Exception e)
		    {
			    var message = string.Format(Resources.FAILED_TO_INSERT_ROW_TO_TABLE, Element.DBName, e.Message);
                // A grid-size failure of the spatial index gets an extra line asking for the index
                // to be recalculated.
                if (e is FogCursorSpatialIndexInvalidGridSizeException)
                {
                    message += Environment.NewLine;
                    message += Resources.PLEASE_RECALCULATE_SPATIAL_INDEX;
                }
                throw new FogApplyRowsException(message, e);
		    }
		}

		private void InsertRows(ISerializableFogRowProviders<T> collectionToInsert)
		{
			IFogElement currentElement = Element;
			if (collectionToInsert.Count == 0)
			{
				return;
			}
			// One insert cursor serves all rows; each row gets a fresh buffer from the table, and
			// the new object ID is passed back to the row before the dataset updater is notified.
			using (var cursor = currentElement.Insert(false))
			{
				foreach (T rowToInsert in collectionToInsert)
				{
					IRowBuffer rowBuffer = currentElement.ESRITable.CreateRowBuffer();
					rowToInsert.Row.ToRowBuffer(rowBuffer);
					int insertedRowID = cursor.InsertRow(rowBuffer);
					rowToInsert.Row.OnNewRowInserted(insertedRowID);
					currentElement.Structure.ObjectGroupFactory.DatasetRowsUpdater.OnCreatingRow(rowBuffer, currentElement.ESRITable);
				}
			}
			// Statuses become Unchanged only once every insert succeeded and the cursor is
			// disposed; if any insert throws, no row is reset.
			foreach (T insertedRow in collectionToInsert)
			{
				insertedRow.Row.RowStatus = FogRowStatuses.Unchanged;
			}
		}


		private void UpdateRows(ISerializableFogRowProviders<T> collectionToUpdate)
		{
			IFogElement currentElement = Element;
			if (collectionToUpdate.Count == 0)
			{
				return;
			}
			IQueryFilter queryFilter = collectionToUpdate.MakeStandardQuery();
			if (queryFilter == null)
			{
				// A null query makes the method return without resetting statuses, so the rows
				// stay Modified.
				return;
			}
			using (var cursor = currentElement.Update(queryFilter))
			{
				foreach (IRow editedRow in cursor.Rows)
				{
					// Each stored row is matched back to its provider. UpdateRowAction runs before
					// ToRowBuffer, so the hook still sees the stored values.
					T correspondingProvider = collectionToUpdate.TryGetExistingItem(editedRow);
					UpdateRowAction(editedRow,correspondingProvider);
					correspondingProvider.Row.ToRowBuffer(editedRow);
					cursor.UpdateCurrent();
				}
			}
            foreach (T updatedRow in collectionToUpdate)
            {
            updatedRow.Row.RowStatus = FogRowStatuses.Unchanged;
            }
            // Runs only after all statuses are reset to Unchanged.
            PostUpdateAction();
        }

		/// <summary>
		/// Deletes the rows from the context dataset, corresponding to provided collection
		/// </summary>
		/// <param name="collectionToDelete">The collection of the rows to be deleted</param>
		private void DeleteRows(ISerializableFogRowProviders<T> collectionToDelete)
		{
			IFogElement currentElement = Element;
			if (collectionToDelete.Count == 0)
			{
				return;
			}
			IQueryFilter queryFilter = collectionToDelete.MakeStandardQuery();
			if (queryFilter == null)
			{
				return;
			}
			using (var cursor = currentElement.Update(queryFilter))
			{
				foreach (IRow rowForDeletion in cursor.Rows)
				{
					// The subclass hook sees each row while it still exists, before DeleteCurrent
					// removes it.
					DeleteRowAction(rowForDeletion);
					cursor.DeleteCurrent();
				}
			}

			foreach (T deletedRow in collectionToDelete)
			{
				// Only after the database deletes succeed are the providers dropped from the
				// deleted set, so a failure leaves them pending.
				RemoveFromDeleted(deletedRow);
			}
		    PostUpdateAction();
		}

		/// <summary>
		/// Deletes the invalid rows from the context dataset, corresponding to provided collection
		/// </summary>
		/// <param name="collectionToDelete">The collection of the rows to be deleted</param>
		private void DeleteInvalidRows(ISerializableFogRowProviders<T> collectionToDelete)
		{
			IFogElement currentElement = Element;
			if (collectionToDelete.Count == 0)
			{
				return;
			}
			IQueryFilter queryFilter = collectionToDelete.MakeStandardQuery();
			if (queryFilter == null)
			{
				return;
			}
			using (var cursor = currentElement.Update(queryFilter))
			{
				// Unlike DeleteRows, no DeleteRowAction or PostUpdateAction runs for invalid rows.
				foreach (IRow invalidRow in cursor.Rows)
				{
					cursor.DeleteCurrent();
				}
			}
			foreach (T invalidRow in collectionToDelete)
			{
				RemoveFromInvalid(invalidRow);
			}
		}

		public bool CheckIfCollectionHasBeenUpdated()
		{
			// Pending invalid or deleted items count as changes even when every enumerated row is
			// Unchanged.
			if (m_rowProviderList.HasInvalidItems || m_rowProviderList.HasDeletedItems)
			{
				return true;
			}
			return this.Any(rowProvider => rowProvider.Row.RowStatus != FogRowStatuses.Unchanged);
		}

		/// <summary>
		/// Gets the BindingList object, based on the data of the current collection, that 
		/// can be used for winform's data sources
		/// </summary>
		public IBindingList DataSource
		{
			get
			{
				return m_rowProviderList.AsDataSource();
			}
		}

        #region Collection events
        private void OnItemAdded()
        {
            OnCollectionModified();
        }

        /// <summary>
        /// Occurs when collection was modified in any way (adding, removing, clearing)
        /// </summary>
        public event EventHandler<CollectionModifiedEventArgs> CollectionModified;

        private void OnCollectionModified()
        {
            // Suppressed while RemoveAll runs or while any batch scope is open.
            if (m_isInternalUpdate || m_batchOperation)
            {
                return;
            }
            var handler = CollectionModified;
            if (handler != null)
            {
                handler(this, new CollectionModifiedEventArgs());
            }
        }
        #endregion

        #region Item events

        public event EventHandler<ItemDeleteEventArgs<T>> ItemRemoved;

        protected void OnItemRemoved (T rowProvider)
        {
            // During an internal update neither ItemRemoved nor CollectionModified is raised.
            if (m_isInternalUpdate)
            {
                return;
            }
            var handler = ItemRemoved;
            if (handler != null)
            {
                handler(this, new ItemDeleteEventArgs<T>(rowProvider));
            }
            OnCollectionModified();
        }

        public event EventHandler AllItemsRemoved;

        protected void OnAllItemsRemoved()
        {
            // Not gated by the internal flag; RemoveAll calls it after resetting that flag.
            var handler = AllItemsRemoved;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            OnCollectionModified();
        }

        public event EventHandler<ItemChangedEventArgs<T>> ItemChanged;

        protected void OnItemChanged(T rowProvider)
        {
            var handler = ItemChanged;
            if (handler != null)
            {
                handler(this, new ItemChangedEventArgs<T>(rowProvider));
            }
            OnCollectionModified();
        }
        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            return m_rowProviderList.GetEnumerator();

        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Set by the IdFieldFogName setter from Element.Fields.FindESRIIndex.
        /// </summary>
        protected int m_idFieldIndex;
        protected string m_idFieldName;
        private bool m_batchOperation;
        private bool m_isInternalUpdate;

		/// <summary>
		/// Called for each newly added provider after its events are hooked.
		/// </summary>
		protected abstract void RegisterNewRowAction(T rowProvider);
        protected abstract IFogRowProviderCollection<T> MakeNewCollection();
        /// <summary>
        /// Returns null when the collection holds no counterpart of the item; Add and Insert then
        /// register it as new.
        /// </summary>
        protected abstract T TryGetExistingItem(T item);
        /// <summary>
        /// Called for each provider the list reports as deleted, internal removals included.
        /// </summary>
        protected abstract void RemoveCreatedRowProviderAction(T rowProvider);
	    public abstract ISerializableFogRowProviders<T> CollectRowsOfStatus(FogRowStatuses status);
	    protected abstract void DeleteRowAction(IRow row);
	    protected abstract void UpdateRowAction(IRow row, T fogRow);
	    protected abstract void PostUpdateAction();
	    public abstract IQueryStrategyForRowProviders<T> CreateQueryStrategy();

	    public virtual void Dispose()
	    {
            // Clear unsubscribes the providers before the list handler is detached and the list
            // released; any use of the collection afterwards meets a null list.
            Clear();
            if (m_rowProviderList != null)
            {
                m_rowProviderList.ListChanged -= OnItemsListChanged;
            }
	        m_rowProviderList = null;
	    }

	    public IEnumerable<T> GetIncludingDeletedItems()
	    {
	        return m_rowProviderList.GetIncludingDeletedItems();
	    }

	    #region Batch operation
        public IDisposable StartBatchOperation()
        {
            // The flag is a single bool, so disposing any scope ends suppression for every open
            // scope.
            return new BatchOperation(this);
        }

        public IDisposable StartNoEventsBatchOperation()
        {
            return new NoEventsBatchOperation(this);
        }

        private class BatchOperation : IDisposable
	    {
	        private FogRowProviderCollectionBase<T> m_owner;

	        public BatchOperation(FogRowProviderCollectionBase<T> owner)
	        {
                if (owner == null)
                {
                    throw new ArgumentNullException("owner");
                }
	            m_owner = owner;
                m_owner.m_batchOperation = true;
	        }

	        public void Dispose()
	        {
                // Clearing the flag before OnCollectionModified lets the single deferred
                // notification go out.
                m_owner.m_batchOperation = false;
                m_owner.OnCollectionModified();
	            m_owner = null;
	        }
	    }

        /// <summary>
        /// Besides holding back CollectionModified, marks the bound list as externally initializing
        /// and opens the list's no-events session; AsDataSource has to return an
        /// ExtendedBindingList&lt;T&gt; for the casts to succeed.
        /// </summary>
        private class NoEventsBatchOperation : IDisposable
        {
            private FogRowProviderCollectionBase<T> m_owner;
            private readonly IDisposable m_noEventsSession;

            public NoEventsBatchOperation(FogRowProviderCollectionBase<T> owner)
            {
                if (owner == null)
                {
                    throw new ArgumentNullException("owner");
                }
                m_owner = owner;
                m_owner.m_batchOperation = true;
                ExtendedBindingList<T> boundList = (ExtendedBindingList<T>)m_owner.m_rowProviderList.AsDataSource();
                boundList.IsExternalInitialization = true;
                m_noEventsSession = m_owner.m_rowProviderList.UsingNoEventsExternally();
            }

            public void Dispose()
            {
                // The session is closed before ResetBindings, so bound controls reload once from
                // the final state, and CollectionModified follows.
                m_noEventsSession.Dispose();
                var boundList = (ExtendedBindingList<T>)m_owner.m_rowProviderList.AsDataSource();
                boundList.IsExternalInitialization = false;
                boundList.ResetBindings();
                m_owner.m_batchOperation = false;
                m_owner.OnCollectionModified();
                m_owner = null;
            }
        }

        #endregion
	}
}
