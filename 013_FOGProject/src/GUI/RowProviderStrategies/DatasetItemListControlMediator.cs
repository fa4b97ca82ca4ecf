/*
 * Binds a list control and its Add, Rename, Delete and Copy buttons to a repository of dataset
 * items, with subclasses deciding how items are selected in their own kind of control. Initialize
 * needs the list control, the Add and Delete buttons and the name strategy set first; it then
 * binds the repository's items and subscribes to the buttons and to the control's selection
 * events. Each button handler asks the repository to act, reloads the list with a chosen item
 * selected and then raises the matching event. CurrentItem follows the selected item and forwards
 * its property changes as ItemPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.GUI.RowProviderStrategies
{
	public abstract class DatasetItemListControlMediator<T>
				where T : class, IFogParameter
	{
		protected abstract void SubscribeListControlEvents();
		protected abstract void UnsubscribeListControlEvents();
		protected abstract void OnSelectedIndexChanged(object sender, EventArgs e);

		protected abstract IEnumerable<T> SelectedItems { get; }




		public virtual ListControl ItemsList { get; set; }

		public string DefaultItemId { get; set; }

		public Button AddButton { get; set; }

		public Button RenameButton { get; set; }

		public Button DeleteButton { get; set; }

		public Button CopyButton { get; set; }




		public IDatasetItemRepository<T> ItemRepository
		{
			get;
			private set;
		}

		protected IFogRowUniqueIdProviderCollection<T> Items
		{
			get
			{
				return ItemRepository.Items;
			}
		}


		public int MaxIdLength
		{
			get
			{
				// Forwards to NameManipulationStrategy, so that strategy must be set before this
				// property is read or written.
				return NameManipulationStrategy.MaxIdLength;
			}
			set
			{
				NameManipulationStrategy.MaxIdLength = value;
			}
		}

		public IDatasetItemListNameValidator<T> NameValidator
		{
			get;
			set;
		}

		public IFogItemNameManipulationStrategy<T> NameManipulationStrategy
		{
			get;
			set;
		}




		public void Initialize(IFogUniqueIdRowProviderDataset<T> dataset)
		{
			if (dataset == null)
			{
				throw new ArgumentNullException("dataset");
			}

			// Mandatory parameters check
			if (ItemsList == null || AddButton == null || DeleteButton == null ||
                NameManipulationStrategy == null)
			{
				// Rename and Copy buttons are optional; every other member used by the handlers
				// must be set.
				throw new InvalidOperationException("Can't initialize without all necessary parameters initialized");
			}

			IDatasetItemRepository<T> rep = CreateNewRepository(dataset);
			Initialize(rep);
		}

		public void Initialize(IDatasetItemRepository<T> repository)
		{
			// The strategy is checked and given the validator before any list work, so a failed
			// check leaves the current binding in place.
			NameManipulationStrategy.Validate();
			NameManipulationStrategy.NameValidator = NameValidator;

			if (ItemsList.DataSource != null)
			{
				// A bound data source means an earlier Initialize ran; unsubscribing first keeps
				// buttons and the list control from getting a second handler each.
				Uninitialize();
			}

			if (ItemRepository != null)
			{
				ItemRepository.DatasetUpdated -= ReinitializeItemList; 
			}
			ItemRepository = repository;

			ItemRepository.DatasetUpdated += ReinitializeItemList; 
			// Loading before subscribing to list events means the first load does not go through
			// the control's own selection events; ReloadDataSource calls the selection handler
			// itself instead.
			ReinitializeItemList();
			SubscribeListControlEvents();
			SubscribeToEditingButtons();
		}

		private void SubscribeToEditingButtons()
		{
			AddButton.Click += AddButtonClick;
			DeleteButton.Click += DeleteButtonClick;
			if (RenameButton != null)
			{
				RenameButton.Click += RenameButtonClick;
			}
			if (CopyButton != null)
			{
				CopyButton.Click += CopyButtonClick;
			}
		}

		private void UnsubscribeFromEditingButtons()
		{
			AddButton.Click -= AddButtonClick;
			DeleteButton.Click -= DeleteButtonClick;
			if (RenameButton != null)
			{
				RenameButton.Click -= RenameButtonClick;
			}
			if (CopyButton != null)
			{
				CopyButton.Click -= CopyButtonClick;
			}
		}

		private void ReinitializeItemList(object sender, EventArgs e)
		{
			ReinitializeItemList();
		}

		public void ReinitializeItemList()
		{
			T item_to_select = default(T);
			// Before the first binding there is no selection to keep, so a null item lets
			// ReloadDataSource fall back to the default item.
			if (ItemsList.DataSource != null)
			{
				item_to_select = SelectedItems.FirstOrDefault();
			}

			ReloadDataSource(item_to_select);
		}

		private void ReloadDataSource(T itemToSelect)
		{
			// Unbinding first makes the control bind again to the freshly sorted list.
			ItemsList.DataSource = null;
			IBindingList binding_list = Items.DataSource;
			// Items are sorted by ID in ascending order each time the list is reloaded.
			binding_list.ApplySort(PropertyChangeSupportExtensions.GetProperty((IDistinguishable i) => i.ID),
										ListSortDirection.Ascending);
			ItemsList.DataSource = binding_list;

			if (itemToSelect == null)
			{
				ClearSelectionIfApplicable();
			}

			if (itemToSelect != null)
			{
				TrySelectItem(itemToSelect);
			}
			else if (DefaultItemId != null)
			{
				SelectDefaultItem();
			}

			// Called directly so buttons and CurrentItem match the new selection even when the
			// control raised no event during rebinding.
			OnSelectedIndexChanged(ItemsList, EventArgs.Empty);
		}

		protected abstract void SelectDefaultItem();

		protected abstract void TrySelectItem(T item);

		protected virtual void ClearSelectionIfApplicable()
		{
		}


		private IDatasetItemRepository<T> CreateNewRepository(IFogUniqueIdRowProviderDataset<T> newDataset)
		{
			return new DatasetItemRepository<T>
					   {
						   Dataset = newDataset,
                           NameManipulationStrategy = NameManipulationStrategy,
						   NameValidator = NameValidator
					   };
		}

		public void Uninitialize()
		{
			try
			{
				// Errors during unbinding and unsubscribing are ignored, so this can be called
				// whatever state the mediator is in.
				ItemsList.DataSource = null;

				UnsubscribeFromEditingButtons();

				UnsubscribeListControlEvents();
			}
			catch (Exception)
			{
			}
		}



		private void RenameButtonClick(object sender, EventArgs e)
		{
			var selected = SelectedItems.ToList();
			// Rename and Copy act only when exactly one item is selected.
			if (selected.Count != 1)
			{
				return;
			}

			var oldName = ((IDistinguishable) selected[0]).ID;
			var newName = oldName;
			try
			{
				OnItemRenaming();
				ItemRepository.RenameItem(selected[0], RenameButton);
				ReloadDataSource(selected[0]);
				// If the repository throws, newName keeps the old ID, so ItemRenamed then reports
				// the same name twice.
				newName = ((IDistinguishable)selected[0]).ID;
			}
			catch (FogValidationException ex)
			{
				CommonUtils.ShowInfoMessage(AddButton.FindForm(), ex.Message);
			}
			finally
			{
				// ItemRenamed is raised in finally, so it is raised even when renaming fails,
				// including for exceptions that are not caught here.
				OnItemRenamed(oldName, newName);
			}
		}

		private void CopyButtonClick(object sender, EventArgs e)
		{
			var selected = SelectedItems.ToList();
			if (selected.Count != 1)
			{
				return;
			}

			try
			{
				using (new WaitCursorHelper().Start())
				{
					var newItem = ItemRepository.CopyItem(selected[0], CopyButton);
					if (newItem != null)
					{
						// A null copy means nothing was created; the list is reloaded with the
						// original item still selected.
						ReloadDataSource(newItem);
					}
					else
					{
						ReloadDataSource(selected[0]);
					}
				}
			}
			catch (FogValidationException ex)
			{
				CommonUtils.ShowInfoMessage(CopyButton.FindForm(), ex.Message);
			}
			catch (Exception ex)
			{
				CommonUtils.ShowUnknownErrorMessage(CopyButton.FindForm(), ex);
			}
		}

		private void DeleteButtonClick(object sender, EventArgs e)
		{
			var itemsToDelete = SelectedItems.ToList();
			if (itemsToDelete.Count == 0)
			{
				return;
			}

			var namesOfDeletedItem = new HashSet<string>();
			using (new WaitCursorHelper().Start())
			{
				// When everything is selected, the names are collected and the whole collection
				// is cleared.
				if (new HashSet<T>(itemsToDelete).Count == Items.Count)
				{
					foreach (var item in itemsToDelete)
					{
						namesOfDeletedItem.Add(((IDistinguishable)item).ID);
					}
					Items.RemoveAll();
				}
				else
				{
					var itemsOrderedSet = new HashSet<T>(itemsToDelete);
					foreach (var item in itemsOrderedSet)
					{
						namesOfDeletedItem.Add(((IDistinguishable)item).ID);
					}

					Items.Remove(itemsOrderedSet.ToArray());
				}
			}

			// Raised after the wait cursor is restored, with the IDs read before removal.
			OnItemDelted(namesOfDeletedItem);
		}

		private void AddButtonClick(object sender, EventArgs e)
		{
			try
			{
				using (new WaitCursorHelper().Start())
				{
					T new_item = ItemRepository.CreateNewItem(AddButton);
					if (new_item == null)
					{
						// This return leaves the method, so ItemAdded is not raised when no item
						// was created; after a validation error it still is.
						return;
					}

					Items.Add(new_item);
					ReloadDataSource(new_item);
					TrySelectItem(new_item);
				}
			}
			catch (FogValidationException ex)
			{
				CommonUtils.ShowInfoMessage(AddButton.FindForm(), ex.Message);
			}
			OnItemAdded();
		}





		public void SelectItemById(string id)
		{
			// Storing the id means later reloads that have no item to keep select this item too.
			DefaultItemId = id;
			SelectDefaultItem();
		}




		private T m_currentItem;
		public T CurrentItem
		{
			get
			{
				return m_currentItem;
			}
			set
			{
				// Reassigning the same item raises no ItemChanged.
				if (m_currentItem == value)
				{
					return;
				}

				// While the flag is set, property changes caused by ItemChanged handlers are not
				// reported as ItemPropertyChanged.
				m_isUpdatingCurrentItem = true;
				try
				{
					if (m_currentItem != null)
					{
						m_currentItem.PropertyChanged -= OnCurrentItemPropertyChanged;
					}
					m_currentItem = value;
					if (m_currentItem != null)
					{
						m_currentItem.PropertyChanged += OnCurrentItemPropertyChanged;
					}

					OnItemChanged();
				}
				finally
				{
					m_isUpdatingCurrentItem = false;
				}
			}
		}

		private bool m_isUpdatingCurrentItem = false;
		private void OnCurrentItemPropertyChanged(object sender, EventArgs e)
		{
			if (m_isUpdatingCurrentItem)
			{
				return;
			}

			OnItemPropertyChanged();
		}

		public event EventHandler ItemChanged;

		public event EventHandler ItemPropertyChanged;

		public event EventHandler ItemRenaming;

		public event RenameDatasetItemEventHandler ItemRenamed;

		public event DeleteDatasetItemsEventHandler ItemDeleted;

		public event EventHandler ItemAdded;

		protected void OnItemChanged()
		{
			try
			{
                ItemChanged?.Invoke(this, EventArgs.Empty);
            }
			catch (Exception ex)
			{
				// Exceptions from ItemChanged and ItemPropertyChanged handlers are shown to the
				// user and not rethrown; the other events let them propagate.
				CommonUtils.ShowUnknownErrorMessage(ItemsList, ex);
			}
		}

		protected void OnItemPropertyChanged()
		{
			try
			{
                ItemPropertyChanged?.Invoke(this, EventArgs.Empty);
            }
			catch (Exception ex)
			{
				CommonUtils.ShowUnknownErrorMessage(ItemsList, ex);
			}
		}

		protected virtual void OnItemRenaming()
		{
            ItemRenaming?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void OnItemRenamed(string oldName, string newName)
		{
            ItemRenamed?.Invoke(this, new RenameDatasetItemEventArgs(oldName, newName));
		}

		protected virtual void OnItemDelted(HashSet<string> namesOfDeletedItem)
		{
            ItemDeleted?.Invoke(this, new DeleteDatasetItemsEventArgs(namesOfDeletedItem));
		}

		protected virtual void OnItemAdded()
		{
            ItemAdded?.Invoke(this, EventArgs.Empty);
		}
	}
}
