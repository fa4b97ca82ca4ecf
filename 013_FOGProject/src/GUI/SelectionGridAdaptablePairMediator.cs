/*
 * Moves rows between two grids whose item types differ. The Select button converts each selected
 * row of the origin grid with ConvertToSelected and adds the results to the selected grid. The
 * Unselect button removes the rows selected in the selected grid by their indices. Initialize must
 * be called after the buttons are set, and it adds another click handler on each call.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using FOG.Interfaces;

namespace FOG.Project.GUI
{
	public abstract class SelectionGridAdaptablePairMediator<SelectedT, OriginT>
	{
		public IListDataGridViewStrategy<OriginT> OriginGridStrategy
		{
			get;
			set;
		}

		public IListDataGridViewStrategy<SelectedT> SelectedGridStrategy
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
			// Select is lazy, so ConvertToSelected runs while AddItems enumerates the sequence.
			var convertedSelectedElements = OriginGridStrategy.SelectedItemsCopy.Select(ConvertToSelected);

			SelectedGridStrategy.AddItems(convertedSelectedElements);
		}

		protected abstract SelectedT ConvertToSelected(OriginT origin);
	}
}
