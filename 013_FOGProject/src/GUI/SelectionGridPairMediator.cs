/*
 * Links two grids of the same item type: the Select button adds the origin grid's selected items,
 * as returned by SelectedItemsCopy, to the selected grid, and the Unselect button removes the
 * selected grid's selected rows by index. Initialize hooks up only the buttons that are set, and
 * it adds another handler each time it is called.
 */
using System;
using System.Windows.Forms;

using FOG.Interfaces;

namespace FOG.Project.GUI
{
	public class SelectionGridPairMediator<T>
	{
		public IListDataGridViewStrategy<T> OriginGridStrategy
		{
			get;
			set;
		}

		public IListDataGridViewStrategy<T> SelectedGridStrategy
		{
			get;
			set;
		}


		public Button SelectButton
		{
			get;
			set;
		}

		public Button UnselectButton
		{
			get;
			set;
		}

		public void Initialize()
		{
			if (SelectButton != null)
			{
				SelectButton.Click += SelectButton_Click;
			}

			if (UnselectButton != null)
			{
				UnselectButton.Click += UnselectButton_Click;
			}
		}

		private void UnselectButton_Click(object sender, EventArgs e)
		{
			SelectedGridStrategy.Remove(SelectedGridStrategy.SelectedIndices);
		}

		private void SelectButton_Click(object sender, EventArgs e)
		{
			SelectedGridStrategy.AddItems(OriginGridStrategy.SelectedItemsCopy);
		}
	}
}
