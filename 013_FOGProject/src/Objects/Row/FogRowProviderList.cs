using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using FOG.Common.ArcGisSystem.Containers;
using FOG.Interfaces;

namespace FOG.Project.Objects.Row
{
	/// <summary>
	/// Represents list of <see cref="IFogObservableRowProvider"/>s.
	/// It Provides wrappers for CRUD operations, keeps track of status changes and provides collection for binding views.
	/// </summary>
	/// <typeparam name="T">Specific <see cref="IFogObservableRowProvider"/></typeparam>
	public class FogRowProviderList<T> : IEnumerable<T> where T : class, IFogObservableRowProvider
	{
		/// <summary>
		/// List of <see cref="IFogObservableRowProvider"/>s used for adding new <see cref="IFogObservableRowProvider"/> and binding to grid.
		/// </summary>
		private readonly ExtendedBindingList<T> m_rowProviderList;

		/// <summary>
		/// List of <see cref="IFogObservableRowProvider"/> which are marked as invalid.
		/// </summary>
		private readonly IList<T> m_invalidRowProvidedList;

		/// <summary>
		/// List of <see cref="IFogObservableRowProvider"/> which are marked for deletion.
		/// </summary>
		private readonly IList<T> m_deletedRowProvidedList;

		/// <summary>
		/// Stores is the row being deleted
		/// </summary>
		private readonly DeletedItemTracker m_deletingRows;

		public FogRowProviderList()
		{
			// The binding list holds live rows only, the deleted list holds rows marked Removed; a
			// row is never meant to sit in both.
			m_rowProviderList = new ExtendedBindingList<T>();
			m_invalidRowProvidedList = new List<T>();
			m_deletedRowProvidedList = new List<T>();
			m_deletingRows = new DeletedItemTracker();
			
			//bind the list change event for logic
			m_rowProviderList.ListChanging += OnListChanging;
			// ListChanging must be hooked before ListChanged so a deleted item is captured while
			// it is still at its index.
			m_rowProviderList.ListChanged += OnListChanged;

			// The editor is created last because it holds this instance and works on the fields
			// set above.
			WithoutEvents = new InternalEditor(this);
		}

		/// <summary>
		/// Gets or sets whether rows are being cleared or the list is being replaced
		/// </summary>
		private bool IsTechnicalCleaning { get; set; }

		/// <summary>
		/// Gets or sets whether list change events are being ignored
		/// </summary>
		private bool IsNoEventHandlingOperation { get; set; }

		public void Add(T item)
		{
			// A row already marked Removed goes straight to the deleted list, so it is neither
			// bound to the grid nor subscribed for value changes.
			if (item.Row.RowStatus != FogRowStatuses.Deleted)
			{
				m_rowProviderList.Add(item);
			}
			else
			{
				m_deletedRowProvidedList.Add(item);
			}
		}

		public void Remove(params T[] items)
		{
			foreach (T item in items)
			{
				m_rowProviderList.Remove(item);
			}
		}

		public void RemoveAll()
		{
			foreach (var item in m_rowProviderList)
			{
				OnItemDeletedInList(item);
			}
			m_rowProviderList.Clear();
		}


		public void Insert(int position, T item)
		{
			m_rowProviderList.Insert(position, item);
		}

		public void RestoreDeletedRowWithNewParameters(T existingItem, T newItem)
		{
			if (existingItem.Row.RowStatus != FogRowStatuses.Deleted)
			{
				throw new ArgumentException(@"There is a row with the same oid in collection", "existingItem");
			}
			// The row must actually be taken out of the deleted list before it is re-added,
			// otherwise it would be both live and deleted.
			if (!m_deletedRowProvidedList.Remove(existingItem))
			{
				throw new ArgumentException(@"Row was not deleted prior to restoration", "existingItem");
			}
			existingItem.Row.FromFogRow(newItem.Row);
			//Actually some listeners might get row status as new
			existingItem.Row.RowStatus = FogRowStatuses.Modified;

			#region Finalize marking of the existing as new: add it to the list and expose as created

			// Adding through the binding list raises ItemAdded, which subscribes the row and
			// reports it to listeners as added.
			Add(existingItem);
			#endregion

		}

		protected void SubscribeToChangedEvent(T rowProvider)
		{
			rowProvider.RowValueChanged += OnRowValueChanged;
		}

		protected void UnsubscribeFromChangedEvent(T rowProvider)
		{
			rowProvider.RowValueChanged -= OnRowValueChanged;
		}

		private void OnRowValueChanged(object sender, ItemPropertyChangedEventArgs<IFogObservableRowProvider> e)
		{
			var item = (T)e.Item;
			// Only a change of the id field reorders or relabels rows in bound views, so other
			// fields do not reset bindings.
			if (e.PropertyName != null && e.PropertyName == item.Row.Element.Fields.IDFieldName)
			{
				m_rowProviderList.ResetBindings();
			}
		}

		/// <summary>
		/// Handles the list-changed events, that need to deal with deleted items before they are actually deleted
		/// </summary>
		private void OnListChanging(object sender, ListChangedEventArgs e)
		{
			if (IsNoEventHandlingOperation)
			{
				//internal events are not processed
				return;
			}
			if (e.ListChangedType == ListChangedType.ItemDeleted)
			{
				// The item is still present here, so it is read by index and kept until
				// ListChanged, when that index no longer holds it.
				var deletedItem = m_rowProviderList[e.OldIndex];
				m_deletingRows.RegisterAsBeingDeleted(e.OldIndex, deletedItem);
			}
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (IsNoEventHandlingOperation)
			{
				//internal events are not processed
				return;
			}
			if (e.ListChangedType == ListChangedType.ItemDeleted)
			{
				/*
				 * In order to avoid subscribing to events in ExtendedBindingList
				 * registration of deleted items is being made in outside subscribed method
				 * OnListChanging which will be called prior to actual deletion
				 */
				var deletedItem = m_deletingRows.GetDeletedItem(e.NewIndex);
				// Removal from the list also unsubscribes the row and, unless it was only just
				// created, moves it to the deleted list.
				OnItemDeletedInList(deletedItem);
			}
			else if (e.ListChangedType == ListChangedType.ItemAdded)
			{
				var addedItem = m_rowProviderList[e.NewIndex];
				// Removed rows are neither subscribed nor reported; a caller putting one straight
				// into the binding list gets no value events for it.
				if (addedItem.Row.RowStatus != FogRowStatuses.Deleted)
				{
					SubscribeToChangedEvent(addedItem);
					OnListChanged(e.ListChangedType, addedItem);
				}
			}
			else if (e.ListChangedType == ListChangedType.ItemChanged)
			{
				var changedItem = m_rowProviderList[e.NewIndex];
				OnListChanged(e.ListChangedType, changedItem);
			}
			else if (e.ListChangedType == ListChangedType.Reset)
			{
				OnListChanged(e.ListChangedType, null);
			}
		}
		
		private void OnItemDeletedInList(T deletedItem)
		{
			UnsubscribeFromChangedEvent(deletedItem);
			// Created rows never reached storage, so dropping them needs no Removed mark and they
			// are not kept for deletion on save.
			if (!IsTechnicalCleaning && deletedItem.Row.RowStatus != FogRowStatuses.Created)
			{
				/*
				 * Technical cleaning happens when the RowProviderList is
				 * filled with the never been used RowProvider instances
				 * and they does not need to be marked as a Removed as usual.
				 */
				deletedItem.Row.RowStatus = FogRowStatuses.Deleted;
				// Kept so that saving can delete the row from storage and GetIncludingDeletedItems
				// still returns it.
				m_deletedRowProvidedList.Add(deletedItem);
			}
			OnListChanged(ListChangedType.ItemDeleted, deletedItem);
		}

		public T this[int index]
		{
			get { return m_rowProviderList[index]; }
		}

		/// <summary>
		/// Representes current collection as collection of <see cref="IDistinguishable"/>
		/// </summary>
		/// <returns><see cref="IDistinguishable"/> collection</returns>
		public IEnumerable<IDistinguishable> AsDistinguishable()
		{
			return m_rowProviderList.Select(item => item.Row);
		}

		/// <summary>
		/// Returns a current count of the instance
		/// </summary>
		public int Count
		{
			get { return m_rowProviderList.Count; }
		}

		/// <summary>
		/// Adds the item to invalid items collection.
		/// Used during validation. 
		/// <see cref="HasInvalidItems"/>
		/// </summary>
		/// <param name="item">Row provider to mark as invalid.</param>
		public void AddAsInvalid(T item)
		{
			m_invalidRowProvidedList.Add(item);
		}

		/// <summary>
		/// Removes provided item from invalid items.
		/// </summary>
		/// <param name="item">Item to remove.</param>
		public void RemoveFromInvalid(T item)
		{
			m_invalidRowProvidedList.Remove(item);
		}

		public void RemoveFromRemoved(T item)
		{
			m_deletedRowProvidedList.Remove(item);
		}


		/// <summary>
		/// Indicates if current instance contains invalid items.
		/// Used during validation.
		/// </summary>
		/// <returns>
		/// <value><c>true</c> if there are invalid items; <c>false</c> otherwise.</value>
		/// </returns>
		public bool HasInvalidItems { get { return m_invalidRowProvidedList.Count > 0; } }

		/// <summary>
		/// Indicates if current instance contains deleted items.
		/// Used during saving process.
		/// </summary>
		/// <returns>
		/// <value><c>true</c> if there are deleted items; <c>false</c> otherwise.</value>
		/// </returns>
		public bool HasDeletedItems { get { return m_deletedRowProvidedList.Count > 0; } }

		public void Clear()
		{
			// ClearValidRows runs under technical cleaning, so the cleared rows are not marked
			// Removed and are not reported as deleted.
			WithoutEvents.ClearValidRows();
			m_invalidRowProvidedList.Clear();
			// Entries left by a delete that never reached ListChanged are dropped, so a later
			// delete at the same index cannot be matched to them.
			m_deletingRows.Clear();
		}

		public IEnumerable<T> OfStatus(FogRowStatuses status)
		{
			// Removed and Invalid are answered from the side lists, not from each row's status; an
			// Invalid row stays in the binding list too.
			if (status == FogRowStatuses.Deleted)
			{
				return m_deletedRowProvidedList;
			}
			if (status == FogRowStatuses.Invalid)
			{
				return m_invalidRowProvidedList;
			}
			return m_rowProviderList.Where(r => r.Row.RowStatus == status);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return m_rowProviderList.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public IBindingList AsDataSource()
		{
			return m_rowProviderList;
		}

		public event EventHandler<FogRowProviderListChangeArgs<T>> ListChanged;
		private void OnListChanged(ListChangedType changedType, T item)
		{
			// During technical cleaning only adds and deletes are reported, each with
			// IsInternalUpdate set to true.
			if (IsTechnicalCleaning && changedType != ListChangedType.ItemAdded && changedType != ListChangedType.ItemDeleted)
			{
				//that is why there is no need for Rename event during cleaning
				return;
			}
			if (ListChanged != null)
			{
				ListChanged(this, new FogRowProviderListChangeArgs<T>(changedType, item, IsTechnicalCleaning));
			}
		}


		public IEnumerable<T> GetIncludingDeletedItems()
		{
			return m_rowProviderList.Concat(m_deletedRowProvidedList);
		}

		/// <summary>
		/// Created editor in case you planned to have a massive change of contained items and
		/// you do not want to do uneffective task of notifing of changes.
		/// Links:
		/// <seealso cref="InternalEditor.ClearValidRows"/>
		/// <seealso cref="InternalEditor.ClearNotFullyAddedItems"/>
		/// <seealso cref="InternalEditor.ReplaceItems"/>
		/// </summary>
		public InternalEditor WithoutEvents { get; private set; }

		internal IDisposable UsingNoEventsExternally()
		{
			return new NoEventHandlingEditingSession(this);
		}



		/// <summary>
		/// Keeps track of items being deleted
		/// </summary>
		private class DeletedItemTracker
		{
			/// <summary>
			/// Uses the position in the bning list (index) as a key
			/// because the version of bindlist used fires the collection changing event
			/// BEFORE the item is actually deleted
			/// </summary>
			private readonly Dictionary<int, T> m_deletingRows = new Dictionary<int, T>();

			public void RegisterAsBeingDeleted(int index, T item)
			{
				// Indexer assignment overwrites a stale entry at the same index instead of
				// throwing on a duplicate key.
				m_deletingRows[index] = item;
			}

			/// <summary>
			/// Takes the registered deleted item
			/// </summary>
			/// <param name="deletedIndex">Index at which the item went away</param>
			public T GetDeletedItem(int deletedIndex)
			{
				T rowItem;
				if (!m_deletingRows.TryGetValue(deletedIndex, out rowItem))
				{
					// Thrown when a delete is seen that bypassed ListChanging, for example while
					// event handling was switched off for only part of the operation.
					throw new Exception(
						String.Format(
							"Item is deleted from positition {0} but was not registered before deleting",
							deletedIndex
							)
						);
				}
				m_deletingRows.Remove(deletedIndex);
				return rowItem;
			}

			public void Clear()
			{
				m_deletingRows.Clear();
			}
		}


		private class TechnicalCleaningEditingSession : IDisposable
		{
			private readonly FogRowProviderList<T> m_owner;

			public TechnicalCleaningEditingSession(FogRowProviderList<T> owner)
			{
				m_owner = owner;
				// The flag is a single boolean, not a counter, so nested sessions are not
				// supported: the inner Dispose clears it for the outer one.
				m_owner.IsTechnicalCleaning = true;
			}

			#region IDisposable implementation
			public void Dispose()
			{
				m_owner.IsTechnicalCleaning = false;
			}

			#endregion
		}

		private class NoEventHandlingEditingSession : IDisposable
		{
			private readonly FogRowProviderList<T> m_owner;

			public NoEventHandlingEditingSession(FogRowProviderList<T> owner)
			{
				m_owner = owner;
				m_owner.IsNoEventHandlingOperation = true;
			}

			#region IDisposable implementation
			public void Dispose()
			{
				m_owner.IsNoEventHandlingOperation = false;
			}

			#endregion
		}

		/// <summary>
		/// Class supporting special technical operations
		/// </summary>
		public class InternalEditor
		{
			private readonly FogRowProviderList<T> m_owner;

			public InternalEditor(FogRowProviderList<T> owner)
			{
				m_owner = owner;
			}

			public void ClearNotFullyAddedItems(params T[] itemsToClear)
			{
				using (new NoEventHandlingEditingSession(m_owner))
				{
					// Only live rows are taken from the list; the whole deleted list is emptied,
					// not just the items passed in.
					var existingValidRowsToBeCleared = itemsToClear.Where(i => i.Row.RowStatus != FogRowStatuses.Deleted && i.Row.RowStatus != FogRowStatuses.Invalid).ToArray();
					var deletedRowsToBeCleared = m_owner.m_deletedRowProvidedList.Where(i => i.Row.RowStatus == FogRowStatuses.Deleted).ToArray();
					//cleanup
					foreach (var item in existingValidRowsToBeCleared)
					{
						// Events are off here, so removed rows stay subscribed to value changes
						// and no ItemDeleted is raised.
						m_owner.m_rowProviderList.Remove(item);
					}
					foreach (var row in deletedRowsToBeCleared)
					{
						m_owner.m_deletedRowProvidedList.Remove(row);
					}
				}
			}

			/// <summary>
			/// Replaces the items matching the selector with the provided items
			/// without marking the replaced ones as removed.
			/// </summary>
			public void ReplaceItems(
				Predicate<T> selector,
				IEnumerable<T> replacementItems)
			{
				using (new TechnicalCleaningEditingSession(m_owner))
				{
					var itemsToRemove = new List<T>();
					var itemsToKeep = new List<T>();
					foreach (var item in m_owner.m_rowProviderList)
					{
						if (selector(item))
						{
							itemsToRemove.Add(item);
						}
						else
						{
							itemsToKeep.Add(item);
						}
					}

					// Every current row is reported as deleted and then the kept rows are
					// re-added, so kept rows are reported as added again.
					RemoveItemsByRefilling(itemsToRemove, itemsToKeep);

					//remove deleted items
					foreach (var deletedItem in m_owner.m_deletedRowProvidedList.Where(i => selector(i)).ToArray())
					{
						m_owner.m_deletedRowProvidedList.Remove(deletedItem);
					}

					// loop through our refresh collection and add new items
					foreach (var refreshItem in replacementItems)
					{
						// Add routes replacement rows by status, so Removed rows go back into the
						// deleted list.
						m_owner.Add(refreshItem);
					}
				}
			}

			private void RemoveItemsClassically(Predicate<T> selector)
			{
				// loop through our item collection and delete existing items
				int curIndex = 0;

				while (curIndex < m_owner.m_rowProviderList.Count)
				{
					if (selector(m_owner.m_rowProviderList[curIndex]))
					{
						m_owner.m_rowProviderList.RemoveAt(curIndex);
					}
					else
					{
						curIndex++;
					}
				}

			}

			private void RemoveItemsByRefilling(List<T> rowsToRemove, List<T> rowsToKeep)
			{
				//This way is more effective than RemoveItemsClassically when we need to remove the most part of the items
				foreach (var item in m_owner.m_rowProviderList)
				{
					// Technical cleaning is on, so these rows are unsubscribed and reported but
					// never marked Removed.
					m_owner.OnItemDeletedInList(item);
				}

				m_owner.m_rowProviderList.Clear();

				foreach (var item in rowsToKeep)
				{
					m_owner.m_rowProviderList.Add(item);
				}

			}

			/// <summary>
			/// Used to clear this instance, remove all rows and set all items to unchanged,
			/// after a save command to database for example.
			/// </summary>
			public void ClearValidRows()
			{
				using (new TechnicalCleaningEditingSession(m_owner))
				{
					m_owner.m_rowProviderList.Clear();
					m_owner.m_deletedRowProvidedList.Clear();
				}
			}
		}
	}


	public class FogRowProviderListChangeArgs<T> : EventArgs
	{
		public FogRowProviderListChangeArgs(ListChangedType changedType, T item, bool isInternalUpdate=false )
		{
			ChangedType = changedType;
			Item = item;
			IsInternalUpdate = isInternalUpdate;
		}

		public ListChangedType ChangedType { get; private set; }

		public T Item { get; private set; }

		public bool IsInternalUpdate { get; private set; }
	}
}
