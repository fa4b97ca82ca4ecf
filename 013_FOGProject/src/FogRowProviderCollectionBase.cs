/*
 * Keeps two lists of row providers in step: a master list of every provider, including rows marked
 * Deleted, and a binding list for a grid that holds no Deleted rows. Public Add, Insert and Remove
 * change the master list through abstract hooks and then mirror the change into the binding list
 * under a flag. Edits made in the grid come back through the ListChanged and ListChanging
 * handlers, which return early while the flag is set. Removing an unsaved (Created) row drops it,
 * while removing a stored row only marks it Deleted. ApplyAllRows then writes deletions, updates
 * and inserts to the ESRI table, in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects.Row;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project
{
	/// <summary>
	/// Коллекция объектов, содержащих информацию о строках FOGTable.
	/// </summary>
	
	public abstract class FogRowProviderCollectionBase<T> : IFogRowProviderCollection<T> 
		where T : FOG.Interfaces.IFogRowProvider
	{
		#region Ивенты
		
		public event EventHandler ItemRemoved;

		protected void OnItemRemoved(T rowProvider)
		{
			// Copying the delegate to a local before the null check means a handler that
			// unsubscribes between the check and the call cannot cause a null invocation.
			var eventHandler = ItemRemoved;
			if (eventHandler != null)
				eventHandler(this, new RowProviderItemDeleteEventArgs<T>
				{
					Item = rowProvider
				});
		}

		public event EventHandler AllItemsRemoved;

		protected void OnAllItemsRemoved()
		{
			var eventHandler = AllItemsRemoved;
			if (eventHandler != null) 
				eventHandler(this, EventArgs.Empty);
		}

		public event EventHandler ItemChanged;

		protected void OnItemChanged(T rowProvider)
		{
			EventHandler eventHandler = ItemChanged;
			if (eventHandler != null) 
				eventHandler(this, new RowProviderItemChangedEventArgs<T>
				{
					Item = rowProvider
				});
		}
		#endregion

		#region Свойства и поля
		protected FogRowProviderCollectionBase()
		{
			m_rowProviderList = new List<T>();
			m_visualizationDataSource = new DataSourceForVisualization();
			// These two subscriptions carry rows added or deleted in the grid back into the master
			// list.
			m_visualizationDataSource.ListChanged += OnDataSourceListChanged;
			m_visualizationDataSource.ListChanging += OnDataSourceListChanging;
		}

		private void OnDataSourceListChanging(object sender, ListChangedEventArgs e)
		{
			// ListChanging is raised before the base removal, so the item is still at e.NewIndex
			// and can be read.
			if (IsSynchronizingWithObservable)
				return;
			
			if (e.ListChangedType == ListChangedType.ItemDeleted)
			{
				var rowProvider = m_visualizationDataSource[e.NewIndex];
				// A Created row leaves the master list, while a stored row stays there marked
				// Deleted so that ApplyAllRows can delete it from the table.
				RemoveUnsynchronized(rowProvider);
			}
			
		}

		private void OnDataSourceListChanged(object sender, ListChangedEventArgs e)
		{
			// Предотвращение зацикливания событий добавления в коллекцию - добавление в грид
			if (IsSynchronizingWithObservable)
				return;
			
			try
			{
				// Only additions are handled here, because grid deletions arrive through
				// ListChanging and other change types need no master-list change.
				if (e.ListChangedType == ListChangedType.ItemAdded)
				{
					T rowProvider = m_visualizationDataSource[e.NewIndex];
					InsertUnsynchronized(e.NewIndex, rowProvider);
				}
			}
			catch (Exception ex)
			{
				// An exception from the insert is shown in a message instead of propagating into
				// the binding list's event raising.
				CommonUtils.ShowErrorMessage(null, ex.ToString());
			}
		}

		/// <summary>
		/// True while this class itself edits the binding list, so that the resulting notifications
		/// are not applied to the master list a second time.
		/// </summary>
		private bool IsSynchronizingWithObservable { get; set; }

		public string IdFieldFogName
		{
			get { return m_idFieldName; }
			// The index is resolved through Element.Fields, so Element must be set first; a null
			// or empty name leaves m_idFieldIndex unchanged.
			set
			{
				m_idFieldName = value;
				if (!string.IsNullOrEmpty(m_idFieldName)) 
					m_idFieldIndex = Element.Fields.FindESRIIndex(m_idFieldName);
			}
		}
		protected DataSourceForVisualization m_visualizationDataSource;
		protected IList<T> m_rowProviderList;
		protected int m_idFieldIndex;
		protected string m_idFieldName;
		#endregion

		#region Подписка на события, изменения строк
		protected void SubscribeToChangedEvent(T rowProvider)
		{
			// Each add subscribes once; RemoveRowProviderFromList and Clear unsubscribe, so a
			// provider added twice would receive duplicate notifications.
			rowProvider.Row.RowValueChanged += Row_RowValueChanged;
		}

		protected void UnsubscribeFromChangedEvent(T rowProvider)
		{
			rowProvider.Row.RowValueChanged -= Row_RowValueChanged;
		}

		private void Row_RowValueChanged(IFogRow sender, int valueIndex, object previousValue)
		{
			// The provider is found through the grid, so it is default(T) for a row that is not
			// shown (for example a Deleted one); ItemChanged is still raised with that value after
			// the OnRowValueChanged hook.
			IFogField field = sender.Element.Fields[valueIndex];
			int observableIndex = GetObservableIndexForRow(sender);
			T rowProvider = observableIndex >= 0 ? this.m_visualizationDataSource[observableIndex] : default(T);
			
			// Bindings are reset when the field is unknown or is the ID field, even if the row is
			// not visible, and otherwise only when the row is in the grid.
			if (field == null || field.FOGName == sender.Element.Fields.IDFieldName)
				m_visualizationDataSource.ResetBindings();
			else if (observableIndex >= 0)
				m_visualizationDataSource.ResetBindings();
			
			OnRowValueChanged(sender, valueIndex, previousValue);
			OnItemChanged(rowProvider);
		}


		/// <summary>
		/// A linear scan that compares Row references, so each value change costs O(n) over the
		/// grid; it returns -1 when the row is not shown.
		/// </summary>
		private int GetObservableIndexForRow(IFogRow row)
		{
			for (int i = 0; i < m_visualizationDataSource.Count; i++)
			{
				if (m_visualizationDataSource[i].Row == row)
					return i;
			}
			return -1;
		}

		protected virtual void OnRowValueChanged(IFogRow sender, int valueIndex, object previousValue)
		{
		}
		#endregion

		#region Регистрация новых элементов в коллекции и DataSource
		/// <summary>
		/// A duplicate OID is accepted only when the existing entry is Deleted: it takes the new
		/// row's values, becomes Modified and reappears in the grid, while the new provider object
		/// itself is not stored.
		/// </summary>
		protected void UpdateExistingRowByNew(T existingRowProvider, T newRowProvider)
		{
			if (existingRowProvider.Row.RowStatus == FogRowStatuses.Deleted)
			{
				existingRowProvider.Row.FromFogRow(newRowProvider.Row);
				existingRowProvider.Row.RowStatus = FogRowStatuses.Modified;
				AddRowProviderToObservableList(existingRowProvider);
			}
			else
				throw new ArgumentException("There is a row with the same oid in collection");
		}
		
		protected void RegisterNewRow(T rowProvider)
		{
			RegisterNewRowSilent(rowProvider);
		}
		/// <summary>
		/// The master list is filled before the hook runs, so RegisterNewRowAction sees the
		/// provider already listed; the grid is not touched here.
		/// </summary>
		private void RegisterNewRowSilent(T rowProvider)
		{
			AddRowProviderToList(rowProvider);
			RegisterNewRowAction(rowProvider);
		}
		protected void RegisterNewRow(T rowProvider, int insertPosition)
		{
			InsertRowProviderToList(insertPosition, rowProvider);
			RegisterNewRowAction(rowProvider);
		}

		protected abstract void RegisterNewRowAction(T rowProvider);

		protected void AddRowProviderToList(T rowProvider)
		{
			m_rowProviderList.Add(rowProvider);
			SubscribeToChangedEvent(rowProvider);
		}

		/// <summary>
		/// List.Remove removes the first Equals match; if the provider is absent the list is
		/// unchanged, and removing a handler that is not attached does nothing.
		/// </summary>
		private void RemoveRowProviderFromList(T rowProvider)
		{
			m_rowProviderList.Remove(rowProvider);
			UnsubscribeFromChangedEvent(rowProvider);
		}

		protected void InsertRowProviderToList(int position, T rowProvider)
		{
			m_rowProviderList.Insert(position, rowProvider);
			SubscribeToChangedEvent(rowProvider);
		}

		
		#endregion


		#region IFogRowProviderCollection[T] members

		/// <summary>
		/// Providers are added by reference through Add on a fresh collection, so Deleted rows
		/// reach the clone's master list but not its grid.
		/// </summary>
		public IFogRowProviderCollection<T> Clone(bool shallowClone)
		{
			IFogRowProviderCollection<T> collection = MakeNewCollection();
			for (int i = 0; i < m_rowProviderList.Count; i++)
			{
				collection.Add(this[i]);
			}
			return collection;
		}
		protected abstract IFogRowProviderCollection<T> MakeNewCollection();

		public IFogElement Element
		{ get; protected set; }

		/// <summary>
		/// The master list is changed first, so an exception from AddUnsynchronized leaves the grid
		/// untouched.
		/// </summary>
		public void Add(T row)
		{
			AddUnsynchronized(row);
			AddRowProviderToObservableList(row);
		}
		protected abstract void AddUnsynchronized(T rowProvider);
		
		public FOG.Interfaces.IFogRowProviderLoadingExceptionBinding AddRemovingIfFailed(T row)
		{
			// A null binding means success, and only then is the row shown; a non-null binding
			// carries the failure and the row stays out of the grid.
			IFogRowProviderLoadingExceptionBinding binding = AddUnsynchronizedRemovingIfFailed(row);
			if (binding == null)
				AddRowProviderToObservableList(row);
			
			return binding;
		}
		
		protected abstract IFogRowProviderLoadingExceptionBinding AddUnsynchronizedRemovingIfFailed(T row);
		

		private void AddRowProviderToObservableList(T rowProvider)
		{
			// The flag is cleared in finally so that an exception from the binding list cannot
			// leave both data-source handlers disabled.
			IsSynchronizingWithObservable = true;
			try
			{
				if (rowProvider.Row.RowStatus != FogRowStatuses.Deleted)
					m_visualizationDataSource.Add(rowProvider);
			}
			finally
			{
				IsSynchronizingWithObservable = false;
			}
		}

		private void InsertRowProviderToObservableList(int position, T rowProvider)
		{
			IsSynchronizingWithObservable = true;
			try
			{
				if (rowProvider.Row.RowStatus != FogRowStatuses.Deleted)
					m_visualizationDataSource.Insert(position, rowProvider);
			}
			finally
			{
				IsSynchronizingWithObservable = false;
			}
		}

		private void RemoveRowProviderFromObservableList(T rowProvider)
		{
			IsSynchronizingWithObservable = true;
			try
			{
				m_visualizationDataSource.Remove(rowProvider);
			}
			finally
			{
				IsSynchronizingWithObservable = false;
			}
		}

		public void Insert(int position, T rowProvider)
		{
			InsertUnsynchronized(position, rowProvider);
			// BindingList.Insert throws for a position past Count, so such positions append
			// instead: with 3 grid items and position 5, the row goes to grid index 3.
			if (position >= m_visualizationDataSource.Count)
				AddRowProviderToObservableList(rowProvider);
			else
				InsertRowProviderToObservableList(position, rowProvider);
		}
		protected abstract void InsertUnsynchronized(int position, T rowProvider);

		/// <summary>
		/// The master list is updated first, then the grid, then ItemRemoved is raised; a stored
		/// row leaves the grid but stays in the master list as Deleted.
		/// </summary>
		public void Remove(T rowProvider)
		{
			RemoveUnsynchronized(rowProvider);
			RemoveRowProviderFromObservableList(rowProvider);
			OnItemRemoved(rowProvider);
		}

		public void RemoveAll()
		{
			// The copy is enumerated because RemoveUnsynchronized can remove Created rows from
			// m_rowProviderList, which would invalidate an enumerator over it.
			List<T> list = new List<T>(m_rowProviderList);
			foreach (T rowProvider in list)
			{
				RemoveUnsynchronized(rowProvider);
			}
			// The grid is emptied with one Reset notification, while stored rows remain in the
			// master list marked Deleted for ApplyAllRows.
			ClearVisualizationDataSource();
			OnAllItemsRemoved();
		}
		
		private void RemoveUnsynchronized(T rowProvider)
		{
			if (rowProvider.Row.RowStatus == FogRowStatuses.Created)
				RemoveItemFromCollectionLists(rowProvider);
			else
				rowProvider.Row.RowStatus = FogRowStatuses.Deleted;
		}
		private void RemoveItemFromCollectionLists(T rowProvider)
		{
			RemoveRowProviderFromList(rowProvider);
			RemoveCreatedRowProviderAction(rowProvider);
		}

		protected abstract void RemoveCreatedRowProviderAction(T rowProvider);

		public T this[int index]
		{
			get { return m_rowProviderList[index]; }
		}

		/// <summary>
		/// Unlike RemoveAll, this forgets every provider without marking any as Deleted and raises
		/// no ItemRemoved or AllItemsRemoved, so pending deletions are lost.
		/// </summary>
		public virtual void Clear()
		{
			foreach (var fTrackData in m_rowProviderList)
			{
				UnsubscribeFromChangedEvent(fTrackData);
			}
			m_rowProviderList.Clear();
			ClearVisualizationDataSource();
		}

		private void ClearVisualizationDataSource()
		{
			// BeginInit suppresses ListChanged while clearing, and EndInit raises a single Reset
			// afterward.
			m_visualizationDataSource.BeginInit();
			try
			{
				m_visualizationDataSource.Clear();
			}
			finally
			{
				m_visualizationDataSource.EndInit();
			}
		}

		/// <summary>
		/// Matching providers leave the master list whatever their status, and replacements are
		/// appended to it; the grid's contents are not changed here, and only a Reset notification
		/// is raised.
		/// </summary>
		public virtual void ReplaceItems(Predicate<T> selector, IEnumerable<T> replacementItems)
		{
			// ToList takes a snapshot first, because the removals below change m_rowProviderList.
			IList<T> itemsToRemove = m_rowProviderList.Where(item => selector(item)).ToList();
			foreach (T element in itemsToRemove)
			{
				RemoveItemFromCollectionLists(element);
			}
			foreach (T element in replacementItems)
			{
				RegisterNewRowSilent(element);
			}
			m_visualizationDataSource.RaiseOnListChangedReset();
			
		}
		
		public int Count
		{
			get { return m_rowProviderList.Count; }
		}

		public IFogRowProviderCollection<T> CollectRowsOfStatus(FogRowStatuses status)
		{
			IFogRowProviderCollection<T> result = MakeNewCollection();
			foreach (var rowProvider in this)
			{
				if (rowProvider.Row.RowStatus == status)
					result.Add(rowProvider);
			}
			return result;
		}

		public void ApplyAllRows()
		{
			var element = Element;
			// Any exception ends the remaining stages and is not rethrown, so rows already written
			// keep their new status and later rows keep their pending status.
			try
			{
				// Проверка всех строк модифицированной таблицы на удаление
				IFogRowProviderCollection<T> deletedRows = CollectRowsOfStatus(FogRowStatuses.Deleted);
				
				// A null filter means no deleted row has an OID, so the table is not queried.
				IQueryFilter deleteQuery = deletedRows.MakeStandardQuery();
				if (deleteQuery != null) // Не удаляем записи, если не существует id
				{
				 using (FOGCursor deleteCursor = FOGCursor.MakeUpdateCursor(element.ESRITable, deleteQuery))
				 {
				 	foreach (IRow row in deleteCursor.Rows)
				 	{
				 		// DeleteRowAction runs before DeleteCurrent, so a subclass still sees the
				 		// stored row.
				 		DeleteRowAction(row);
				 		deleteCursor.DeleteCurrent();
				 	}
				 }
				 foreach (T rowProvider in deletedRows)
				 {
				 	// Setting Created first makes Remove drop the provider from the master list
				 	// and the subclass index instead of marking it Deleted again; it also raises
				 	// ItemRemoved.
				 	rowProvider.Row.RowStatus = FogRowStatuses.Created;
				 	Remove(rowProvider);
				 }
				}
				
				IFogRowProviderCollection<T> updatedRows = CollectRowsOfStatus(FogRowStatuses.Modified);
				var updateQuery = updatedRows.MakeStandardQuery();
				if (updateQuery != null)
				{
					using (FOGCursor updateCursor = FOGCursor.MakeUpdateCursor(element.ESRITable, updateQuery))
					{
						foreach (IRow row in updateCursor.Rows)
						{
							// The cursor row is matched to its provider by OID; the subclass hook
							// runs, then the provider's values are written into the row before
							// UpdateCurrent.
							T rowProvider = updatedRows.GetByOID(row.OID);
							UpdateRowAction(row, rowProvider);
							rowProvider.Row.ToRowBuffer(row);
							updateCursor.UpdateCurrent();
						}
					}
					foreach (T rowProvider in updatedRows)
						rowProvider.Row.RowStatus = FogRowStatuses.Unchanged;
				}
				// Runs after the deletions and updates and before the inserts, whether or not any
				// rows were updated.
				PostUpdateAction();
				
				// Проверка всех строк модифицированной таблицы на присутствие новых
				IFogRowProviderCollection<T> newRows = CollectRowsOfStatus(FogRowStatuses.Created);
				if (newRows.Count > 0)
				{
					using (FOGCursor insertCursor = FOGCursor.MakeInsertCursor(element.ESRITable))
					{
						foreach (T rowProvider in newRows)
						{
							IRowBuffer rowBuffer = element.ESRITable.CreateRowBuffer();
							rowProvider.Row.ToRowBuffer(rowBuffer);
							// InsertRow returns the OID assigned by the table, and the provider
							// receives it through OnNewRowInserted.
							int oid = insertCursor.InsertRow(rowBuffer);
							rowProvider.Row.OnNewRowInserted(oid);

						}
					}
					foreach (T rowProvider in newRows)
						rowProvider.Row.RowStatus = FogRowStatuses.Unchanged;
				}
			}
			catch
			{ }

		}

		protected abstract void DeleteRowAction(IRow row);
		protected abstract void UpdateRowAction(IRow row, T fogRow);
		protected abstract void PostUpdateAction();

		#endregion

		#region Универсальная выборка строк из коллекции
		public abstract IQueryFilter MakeStandardQuery();

		public abstract T GetByOID(int oid);
		#endregion
		
		/// <summary>
		/// Есть ли в коллекции строки, изменения которых ещё не применены
		/// </summary>
		public bool CheckIfCollectionHasBeenUpdated()
		{
			// Runs over the master list, so rows that are only marked Deleted also count as
			// unapplied changes.
			return this.Any(rowProvider => rowProvider.Row.RowStatus != FogRowStatuses.Unchanged);
		}


		/// <summary>
		/// The grid binds to this list, which holds no Deleted rows.
		/// </summary>
		public IBindingList DataSource
		{
			get { return m_visualizationDataSource;}
		}

		#region Описание используемой реализации коллекции строков для визуализации в таблице

		/// <summary>
		/// A binding list that adds a ListChanging event raised before a removal, plus
		/// BeginInit/EndInit bracketing that mutes notifications.
		/// </summary>
		protected class DataSourceForVisualization : ExtendedBindingList<T>, ISupportInitialize
		{
			public event ListChangedEventHandler ListChanging;
			
			protected override void RemoveItem(int index)
			{
				// Raised before the base removal so handlers can still read the item at the index.
				OnListChanging(ListChangedType.ItemDeleted, index);
				base.RemoveItem(index);
			}

			private bool IsExternalInitialization { get; set; }

			public void BeginInit()
			{
				IsExternalInitialization = true;
			}

			public void EndInit()
			{
				IsExternalInitialization = false;
				RaiseOnListChangedReset();
			}
			/// <summary>
			/// While initializing, every ListChanged notification is dropped, ItemAdded included,
			/// until EndInit raises Reset.
			/// </summary>
			protected override void OnListChanged(ListChangedEventArgs e)
			{
				if (IsExternalInitialization)
					return;
				
				base.OnListChanged(e);
			}

			protected void OnListChanging(ListChangedType changeType, int newIndex)
			{
				if (IsExternalInitialization)
					return;
				
				if (ListChanging != null)
					ListChanging(this, new ListChangedEventArgs(changeType, newIndex));
			}
			public void RaiseOnListChangedReset()
			{
				OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
			}
			public void RaiseOnListChangedChanged(int index)
			{
				OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
			}
		}
		#endregion

		public IEnumerator<T> GetEnumerator()
		{
			return m_rowProviderList.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// After this both lists are null, so any later call that uses them throws
		/// NullReferenceException.
		/// </summary>
		public virtual void Dispose()
		{
			Clear();
			if (m_visualizationDataSource != null)
			{
				m_visualizationDataSource.ListChanged -= OnDataSourceListChanged;
				m_visualizationDataSource.ListChanging -= OnDataSourceListChanging;
			}

			m_rowProviderList = null;
			m_visualizationDataSource = null;
		}
	}
}
