using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.GUI.RowProviderStrategies
{
	/// <summary>
	/// List mediator for a ListBox that may select several items.
	/// </summary>
	public class DatasetItemListMediator<T> : DatasetItemListControlMediator<T>
		where T : class, IFogParameter
	{
		public new ListBox ItemsList
		{
			get
			{
				return (base.ItemsList as ListBox);
			}
			set
			{
				if (value != null)
				{
					value.Sorted = false;
				}
				base.ItemsList = value;
			}
		}

		protected override void SelectDefaultItem()
		{
			// Nothing is done when the default item is already selected, so no needless selection
			// change events are raised.
			if (!String.IsNullOrEmpty(DefaultItemId)
				&& Items.GetById(DefaultItemId) == ItemsList.SelectedItem)
			{
				return;
			}

			ItemsList.ClearSelected();

			// With no default ID and automatic selection turned off, the list stays with nothing
			// selected.
			if (String.IsNullOrEmpty(DefaultItemId) && FirstItemAutomaticSelectionDisabled)
			{
				return;
			}

			SelectOnly(!String.IsNullOrEmpty(DefaultItemId)
							? Items.GetById(DefaultItemId)
							: Items.FirstOrDefaultNotDeletedItem());
		}

		protected override void TrySelectItem(T item)
		{
			ItemsList.ClearSelected();
			SelectOnly(item);

			if (ItemsList.SelectedItem == null)
			{
				ItemsList.SelectedItem = Items.FirstOrDefaultNotDeletedItem();
			}
		}

		/// <summary>
		/// Selects the item alone. Clearing the selection of a bound list moves its current row to
		/// the first one, which Mono's list box selects again; that row is unselected here.
		/// </summary>
		private void SelectOnly(T item)
		{
			ItemsList.SelectedItem = item;
			foreach (int index in ItemsList.SelectedIndices.Cast<int>().Where(i => ItemsList.Items[i] != item).ToList())
			{
				ItemsList.SetSelected(index, false);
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
			// True also when nothing is selected; the count test on the next line covers that
			// case.
			bool non_all_essential = ItemsList.SelectedItems.Cast<object>()
									 .Select(item => item as T)
									 .All(currentItem => !(currentItem is IFogEssentialParameter) || !((IFogEssentialParameter)currentItem).IsEssential);

			// The non-short-circuit & gives the same result here, since both sides are plain
			// bools.
			DeleteButton.Enabled = ItemsList.SelectedIndices.Count != 0 & non_all_essential;

			T currentItem = null;
			// CurrentItem is set only when exactly one item is selected; a multiple selection
			// clears it.
			if (ItemsList.SelectedIndices.Count == 1)
			{
				currentItem = ItemsList.SelectedItems[0] as T;
			}

			if (RenameButton != null)
			{
				RenameButton.Enabled = ItemsList.SelectedIndices.Count == 1
									   &&
									   (!(currentItem is IFogEssentialParameter) ||
										!((IFogEssentialParameter)currentItem).IsEssential);
			}

			CurrentItem = currentItem;
		}

		/// <summary>
		/// 	Determines whether first item selection disabled. If TRUE, then nothing will be
		/// 	selected when datasource is specified. Related only to empty string
		/// 	DefaultItemId. If this property set and there's non-empty DefaultItemId then
		/// 	the item still will be selected.
		/// </summary>
		public bool FirstItemAutomaticSelectionDisabled
		{
			get;
			set;
		}

		protected override void ClearSelectionIfApplicable()
		{
			if (FirstItemAutomaticSelectionDisabled)
			{
				ItemsList.SelectedIndex = -1;
			}
		}

		protected override IEnumerable<T> SelectedItems
		{
			get
			{
				return ItemsList.SelectedItems.OfType<T>();
			}
		}
	}
}
