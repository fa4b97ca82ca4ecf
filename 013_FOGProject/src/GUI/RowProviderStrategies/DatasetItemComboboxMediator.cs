/*
 * Specialises the list-control mediator for a combo box, where at most one item can be selected at
 * a time. Selection goes through SelectItem, which sets the box's selected item and, if the item
 * is already selected, runs the selection handler itself. The selection handler enables Delete and
 * Rename only for a selected item that is not essential, enables Copy for any selected item, and
 * passes the selection to CurrentItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.GUI.RowProviderStrategies
{
	public class DatasetItemComboboxMediator<T> : DatasetItemListControlMediator<T>
				where T : class, IFogParameter
	{
		public new ComboBox ItemsList
		{
			get
			{
				return (base.ItemsList as ComboBox);
			}
			set
			{
				if (value != null)
				{
					// Turning off the box's own sorting leaves the display order to the bound
					// list, which the base class sorts by ID.
					value.Sorted = false;
				}
				base.ItemsList = value;
			}
		}


		protected override void SelectDefaultItem()
		{
			T default_item = Items.GetById(DefaultItemId);

			SelectItem(default_item);
		}

		private void SelectItem(T selectedItem)
		{
			if (SelectedListItem == selectedItem)
			{
				// Assigning the item that is already selected does not change the index, so the
				// handler is called directly to refresh the buttons and CurrentItem.
				OnSelectedIndexChanged(ItemsList, EventArgs.Empty);
			}
			else
			{
				ItemsList.SelectedItem = selectedItem;
			}

			// Try it one more time to select it correctly
			// Weird bit of code to select it correctly but actually works...
			if (SelectedListItem != selectedItem)
			{
				ItemsList.SelectedItem = selectedItem;
			}
		}

		protected override void TrySelectItem(T item)
		{
			SelectItem(item);

			// When the requested item could not be selected, the first item that is not deleted is
			// used; with no such item nothing is selected.
			if (ItemsList.SelectedItem != null)
			{
				return;
			}

			T first_item = Items.FirstOrDefaultNotDeletedItem();
			if (first_item != null)
			{
				ItemsList.SelectedItem = first_item;
			}
		}

		protected override void SubscribeListControlEvents()
		{
			ItemsList.SelectedIndexChanged += OnSelectedIndexChanged;
		}

		protected override void UnsubscribeListControlEvents()
		{
			ItemsList.SelectedIndexChanged -= OnSelectedIndexChanged;
		}

		protected override void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			T selected = SelectedListItem;

			// Essential items may be copied but not deleted or renamed; a selected item that does
			// not implement IFogEssentialParameter counts as non-essential.
			bool enab = selected != null && (!(selected is IFogEssentialParameter) || !(((IFogEssentialParameter)selected).IsEssential));

			DeleteButton.Enabled = enab;

			if (RenameButton != null)
			{
				RenameButton.Enabled = enab;
			}

			if (CopyButton != null)
			{
				CopyButton.Enabled = selected != null;
			}

			CurrentItem = selected;
		}


		protected override IEnumerable<T> SelectedItems
		{
			get
			{
				T selected = SelectedListItem;
				if (selected == null)
				{
					// The sequence has either no items or exactly one.
					return Enumerable.Empty<T>();
				}

				return new[] { selected };
			}
		}

		private T SelectedListItem
		{
			get
			{
				return ItemsList.SelectedItem as T;
			}
		}
	}
}
